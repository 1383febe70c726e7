/*
 * Draws a point moment as an arc of three quarters of a turn around the insertion point, with an
 * arrowhead at one end, in the set colour on the canvas object's layer. The radius depends on the
 * moment's value measured against the value passed in as maxValue. The corner methods cache that
 * radius in sizeScaled, and Create draws with the cached value, so a corner method must run first
 * or the radius is zero. SetGroup reuses the same corners as an area the leader text must avoid.
 */
namespace FluentPDF.Canvas.Shape.Structure.Force.Moment
{
    using System;
    using FluentPDF.Common;
    using FluentPDF.Common.PointBuilder;
    using FluentPDF.Common.Scaling;
    using Enum;
    using File;
    using iText.Kernel.Colors;
    using MultiLeader;
    using Settings.Sizes;

    internal sealed class PointMoment : IForceBoundingBox, IScale
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly CanvasObject canvasObject;
        private readonly PointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>> insertionPoint;
        /// <summary>
        /// Picks which drawing routine Create uses and which side of the bounding box gets extra
        /// room for the arrowhead.
        /// </summary>
        internal bool IsClockWise;
        internal double AbsoluteValue;
        internal DeviceRgb Color = Conversion.Color(FluentPDF.Enum.Color.Blue);
        /// <summary>
        /// Set only by LeftLowerCorner and RightTopCorner; zero until one of them has run.
        /// </summary>
        private double sizeScaled;
        private const double MomentSize = 3;

        public PointMoment(CanvasObject canvasObject, PointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>> insertionPoint)
        {
            this.canvasObject = canvasObject;
            pdfBuilder = canvasObject.PdfBuilder;
            this.insertionPoint = insertionPoint;
        }

        public PdfPoint LeftLowerCorner(double maxValue)
        {
            // The box is the circle of radius sizeScaled widened by half the arc line width. A
            // counter-clockwise arrowhead ends on the negative-y side, so only then is the bottom
            // extended, by 2.28/6.26 of the arrow size plus half the line width.
            sizeScaled = GetArcRadius(maxValue);
            double arcLineWidth = GetArcLineWidth() / 2 / Conversion.PointToMillimeter;
            double size = sizeScaled + arcLineWidth;
            double arrowHead = !IsClockWise ? GetArrowSize() * 2.28 / 6.26 + arcLineWidth : 0;
            return insertionPoint.GetLocation().DeepCopy().Subtract(new PdfPoint(size, size + arrowHead));
        }

        public PdfPoint RightTopCorner(double maxValue)
        {
            sizeScaled = GetArcRadius(maxValue);
            double arcLineWidth = GetArcLineWidth() / 2 / Conversion.PointToMillimeter;
            double size = sizeScaled + arcLineWidth;
            // Mirror case: a clockwise arrowhead sits at the positive-x end, so only then is the
            // right side widened.
            double arrowHead = IsClockWise ? GetArrowSize() * 2.28 / 6.26 + arcLineWidth : 0;
            return insertionPoint.GetLocation().DeepCopy().Add(new PdfPoint(size + arrowHead, size));
        }

        public void Scale(double scalingFactor)
        {
            // Only the insertion point is scaled; the radius is recomputed from the settings on
            // the next corner call.
            insertionPoint.Scale(scalingFactor);
        }

        internal double AbsoluteForce()
        {
            return Math.Abs(AbsoluteValue);
        }

        internal void Create()
        {
            if (IsClockWise)
            {
                ClockWise();
            }
            else
            {
                CounterClockWise();
            }
        }

        public void SetGroup(ForceMultiLeaderBuilder<IPointMomentBuilder> multiLeader, double maxValue)
        {
            // Without a multileader nothing is added.
            if (multiLeader == null)
            {
                return;
            }

            // An angle of 297 degrees gives about (0.454, -0.891), so the leader points right and
            // toward negative y.
            PdfPoint direction = new PdfPoint(Math.Cos(297 * Math.PI / 180), Math.Sin(297 * Math.PI / 180));

            // The moment's own box is registered before the leader is added, so the label keeps
            // off the arc.
            multiLeader.InvalidAreas.Add(new BoundingBox2D(LeftLowerCorner(maxValue), RightTopCorner(maxValue)));
            multiLeader.AddToCanvas(insertionPoint.GetLocation().DeepCopy(), direction);
        }

        private void ClockWise()
        {
            // Starts one radius along negative y and sweeps the arc from 3π/2 to 0. It then runs
            // to the rightmost point and ends with an arrow toward a point 1% of the radius below
            // it, the head offset by one arrow size along negative y.
            PdfPoint topOfArc = insertionPoint.GetLocation().DeepCopy().Add(new PdfPoint(0, -sizeScaled));
            PdfPoint rightMostPoint = insertionPoint.GetLocation().DeepCopy().Add(new PdfPoint(sizeScaled, 0));
            PdfPoint arrowHead = insertionPoint.GetLocation().DeepCopy().Add(new PdfPoint(sizeScaled, -sizeScaled * 0.01));

            double arrowSize = GetArrowSize();
            IShapeStyleBuilder shape = canvasObject.CanvasBuilder.AddShape().MoveTo(topOfArc.GetX(), topOfArc.GetY())
                .Arc().Center(insertionPoint.X, insertionPoint.Y).Radius(sizeScaled).StartAngle(3 * Math.PI / 2).EndAngle(0)
                .LineTo(rightMostPoint.GetX(), rightMostPoint.GetY())
                .ArrowTo(arrowHead.GetX(), arrowHead.GetY()).Offset(0, -arrowSize).SetArrowSize(arrowSize).Set()
                .Stroke(Conversion.RGBToHEX(Color)).LineWidth(GetArcLineWidth()).AddToLayer(canvasObject.LayerName);

            shape.Build();
        }

        private void CounterClockWise()
        {
            // Starts at the rightmost point and sweeps from 0 to 3π/2. It ends with an arrow at
            // the point one radius along negative y, the head offset by one arrow size along x.
            PdfPoint rightMostPoint = insertionPoint.GetLocation().DeepCopy().Add(new PdfPoint(sizeScaled, 0));
            PdfPoint topOfArc = insertionPoint.GetLocation().DeepCopy().Add(new PdfPoint(0, -sizeScaled));

            double arrowSize = GetArrowSize();
            IShapeStyleBuilder shape = canvasObject.CanvasBuilder.AddShape().MoveTo(rightMostPoint.GetX(), rightMostPoint.GetY())
                .Arc().Center(insertionPoint.X, insertionPoint.Y).Radius(sizeScaled).StartAngle(0).EndAngle(3 * Math.PI / 2)
                .ArrowTo(topOfArc.GetX(), topOfArc.GetY()).Offset(arrowSize, 0).SetArrowSize(arrowSize).Set()
                .Stroke(Conversion.RGBToHEX(Color)).LineWidth(GetArcLineWidth()).AddToLayer(canvasObject.LayerName);

            shape.Build();
        }

        private double GetArrowSize()
        {
            // The arrowhead scales with the radius; a radius of 6 gives an arrow size of 4.
            return 2 * sizeScaled / 3;
        }

        private double GetArcLineWidth()
        {
            // A fiftieth of the size for a unit point force, so the line width does not depend on
            // this moment's value.
            return pdfBuilder.Settings.Sizes.ConvertPointForce(1, 1) / 50;
        }

        private double GetArcRadius(double maxValue)
        {
            ISizes sizes = pdfBuilder.Settings.Sizes;
            // When maxValue is within 1e-6 of zero, the conversion is skipped and the maximum size
            // is used, giving the largest radius.
            double scaledForce = Math.Abs(maxValue) > Math.Pow(10, -6) ? sizes.ConvertPointForce(AbsoluteValue, maxValue) : sizes.GetMaximumPointForceSize();

            // Radius is 3 times the scaled force over the maximum size, divided by
            // PointToMillimeter; a moment at half the maximum size gets 1.5 / PointToMillimeter.
            return MomentSize * scaledForce / sizes.GetMaximumPointForceSize() / Conversion.PointToMillimeter;
        }
    }
}
