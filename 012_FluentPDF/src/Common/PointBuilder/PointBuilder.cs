/*
 * Records where a canvas object is inserted, as a fluent step that hands back the owning builder.
 * A point is either absolute, meaning a stored coordinate plus offsets, or relative to a named
 * build reference, the previous canvas object or the whole canvas. Relative points are not fixed
 * when declared. GetLocation resolves them lazily from the reference's bounding box at
 * referenceLocation plus the accumulated offset, and resolves again whenever
 * canvasBuilder.RecalculatePoints changes. As an IPoint, reading X or Y triggers that resolution.
 * The reference-relative paths need a non-null canvas object, because canvasBuilder is only set
 * then.
 */
using System;
using FluentPDF.Canvas;
using FluentPDF.Enum;

namespace FluentPDF.Common.PointBuilder
{
    internal sealed class PointBuilder<TBuilder> : IPointBuilder<TBuilder>, IInsertionPointBuilder<TBuilder>, IFluentInterface, ILocationOffsetBuilder<TBuilder>, IOffsetBuilder<ILocationOffsetBuilder<TBuilder>>, IBoxPositionBuilder<TBuilder>, IRelativeToName<TBuilder>, IPoint
    {
        private readonly TBuilder builder;
        /// <summary>
        /// Offset to add once the relative or unset point is resolved. Offset calls keep adding to
        /// it until the point becomes absolute.
        /// </summary>
        private readonly PdfPoint offset = new PdfPoint(0, 0);
        internal readonly CanvasObject CanvasObject;
        private readonly bool neverRelativeTo;
        private readonly CanvasBuilder canvasBuilder;

        private PdfPoint point;
        private string referenceTo;
        private LocationRectangle referenceLocation;
        private bool isRelativeToCanvas;
        private bool relativeToLastError;

        public bool IsSet { get; private set; }

        public double X => GetLocation().X;

        public double Y => GetLocation().Y;

        /// <summary>
        /// The canvasBuilder.RecalculatePoints value seen at the last resolution. A mismatch forces
        /// a relative point to be resolved again.
        /// </summary>
        private int recalculatePoints = -1;

        public PointBuilder(TBuilder builder, CanvasObject canvasObject)
        {
            this.builder = builder;
            if (canvasObject != null)
            {
                CanvasObject = canvasObject;
                // point is still null here, so Offset treats the builder as relative and the
                // canvas object's origin offset seeds the offset field.
                var location = canvasObject.OffsetFromOriginalOrigo.DeepCopy().Scale(1d/Conversion.PointToMillimeter);
                Offset(location.GetX(), location.GetY());
                canvasBuilder = canvasObject.CanvasBuilder;
            }
        }

        public PointBuilder(TBuilder builder, CanvasObject canvasObject, bool neverRelativeTo)
        {
            this.builder = builder;
            if (canvasObject != null)
            {
                CanvasObject = canvasObject;
                // When neverRelativeTo is true, RelativeToCanvas no longer marks the canvas object
                // itself as relative to the canvas.
                this.neverRelativeTo = neverRelativeTo;
                var location = canvasObject.OffsetFromOriginalOrigo.DeepCopy().Scale(1 / Conversion.PointToMillimeter);
                Offset(location.GetX(), location.GetY());
                canvasBuilder = canvasObject.CanvasBuilder;
            }
        }

        public TBuilder InsertionPoint(double x, double y)
        {
            IsSet = true;
            // The pending offset is folded into the absolute point and then zeroed so it is not
            // applied twice. For example, an offset of (10,5) and InsertionPoint(2,3) give point
            // (12,8) and offset (0,0).
            point = new PdfPoint(x,y).Add(offset);
            offset.Subtract(offset);
            return builder;
        }

        public IRelativeToName<TBuilder> InsertionPoint()
        {
            throw new NotImplementedException();
        }

        public ILocationOffsetBuilder<TBuilder> Offset(double x, double y)
        {
            // While unset or relative, offsets are stored for later resolution. Once absolute,
            // they move the point directly.
            if (IsRelativeToAnything())
            {
                offset.Add(x, y);
            }
            else
            {
                point.Add(x, y);
            }

            return this;
        }

        public void Rotate(double angle)
        {
            // Only absolute points are rotated, about the origin, and the stored offset is not
            // rotated.
            if (isRelativeToCanvas || !string.IsNullOrEmpty(referenceTo) || point == null)
            {
                return;
            }
            var cosAngle = Math.Cos(angle);
            var sinAngle = Math.Sin(angle);
            // The results are rounded to 4 decimals, which removes floating noise such as 6e-17
            // after rotating by π/2.
            var x = Math.Round(point.GetX() * cosAngle - sinAngle * point.GetY(), 4);
            var y = Math.Round(point.GetX() * sinAngle + cosAngle * point.GetY(), 4);
            point = new PdfPoint(x,y);
        }

        public PdfPoint GetCurrentPageLocationOfPointOnCanvas()
        {
            // Works on a copy of the resolved location: multiplies by
            // Conversion.PointToMillimeter, then subtracts the canvas builder's offset.
            return GetLocation().DeepCopy().Scale(Conversion.PointToMillimeter).Subtract(canvasBuilder.Offset);
        }

        public TBuilder RectanglePosition(LocationRectangle rectangle)
        {
            referenceLocation = rectangle;
            return builder;
        }

        /// <summary>
        /// Registers this builder's canvas object as a child of the reference, so that
        /// RelativeToCanvasPoints can later spread the relative-to-canvas flag to it.
        /// </summary>
        public ILocationOffsetBuilder<TBuilder> RelativeToBuildReference(string buildReferenceName)
        {
            IsSet = true;
            canvasBuilder.RelativeToCanvasPoints.AddBuildReference(buildReferenceName, CanvasObject);
            referenceTo = buildReferenceName;
            return this;
        }

        public ILocationOffsetBuilder<TBuilder> RelativeToLast()
        {
            IsSet = true;
            // Skips the final entry of CanvasObjects and uses the one before it. With fewer than
            // two objects, the error flag makes resolution use a zero-size box at (0,0).
            if (canvasBuilder.CanvasObjects.Count < 2)
            {
                relativeToLastError = true;
                return this;
            }
            var lastObject = canvasBuilder.CanvasObjects[canvasBuilder.CanvasObjects.Count - 2];
            return RelativeToBuildReference(lastObject.GetBuildReference());
        }

        public ILocationOffsetBuilder<TBuilder> RelativeToCanvas()
        {
            IsSet = true;
            isRelativeToCanvas = true;
            if (!neverRelativeTo)
            {
                CanvasObject.RelativeToCanvas = true;
            }
            return this;
        }

        public PdfPoint CastToPdfPoint()
        {
            return GetLocation();
        }

        public void Scale(double scalingFactor)
        {
            // The stored offset is always scaled. A relative point is discarded so the next
            // GetLocation rebuilds it from the reference, while an absolute point is scaled about
            // the origin.
            offset.Scale(scalingFactor);
            if (IsRelativeToAnything())
            {
                point = null;
            }
            else
            {
                point.Scale(scalingFactor);
            }
        }

        public PdfPoint GetLocation()
        {
            // && binds tighter than ||, so this reads (relative and counter changed) or point is
            // null. Example: a reference corner of (50,20) with offset (5,0) resolves to (55,20).
            if (IsRelativeToAnything() && recalculatePoints != canvasBuilder.RecalculatePoints || point == null)
            {
                recalculatePoints = canvasBuilder.RecalculatePoints;
                var lowerPoint = GetBoundingBox2D().GetLocationAt(referenceLocation);
                point = lowerPoint.Add(offset.DeepCopy());
            }
            return point;
        }

        private BoundingBox2D GetBoundingBox2D()
        {
            // The checks run in order: the canvas box first, then the zero box for a failed
            // RelativeToLast, then the named location object.
            if (isRelativeToCanvas)
            {
                return canvasBuilder.RelativeToCanvasPoints.GetCanvasBox();
            }
            if (relativeToLastError)
            {
                return new BoundingBox2D(new PdfPoint(0,0),new PdfPoint(0,0));
            }
            return new BoundingBox2D(canvasBuilder.LocationObjects[referenceTo]);
        }

        private bool IsRelativeToAnything()
        {
            // An unset point counts as relative, so offsets accumulate until an insertion point or
            // reference exists.
            if (point == null || !string.IsNullOrEmpty(referenceTo) || isRelativeToCanvas)
            {
                return true;
            }
            return false;
        }
    }
}
