/*
 * Adds a straight segment to a point in a path and, once the path is drawn, puts an arrow head at
 * that point. Create adds the line through the shared PathBuilder. FinishDrawing finds the
 * direction of the segment from a neighbouring command's end point, then draws a head in the Arrow
 * or SpanDirection style. The command stores the path's length when it is built, and it uses that
 * number as its index when it looks up its neighbour.
 */
using System;
using System.Linq;
using FluentPDF.Canvas.Shape.Path.ArrowTo;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using FluentPDF.Enum;

namespace FluentPDF.Canvas.Shape.Path
{
    internal sealed class ArrowToCommand : IPathCommand
    {
        private readonly PathBuilder pathBuilder;
        private readonly PointBuilder<IArrowBuilder> point;
        private readonly ArrowStyle arrowStyle;
        /// <summary>
        /// Count of the path's commands when this command was built. Create and GetStartPoint treat
        /// it as this command's index.
        /// </summary>
        private readonly int pathIndex;
        /// <summary>
        /// When set, the head points back toward the neighbouring point and is drawn with the
        /// HeadTail routines.
        /// </summary>
        internal bool ToWardsPreviouslyPoint;
        internal bool ArrowComesFromNextPoint;
        /// <summary>
        /// Optional stroke width for the arrow alone. When it is null, the path's current width
        /// stays in effect.
        /// </summary>
        internal double? LineWidthArrowUnitPoints;
        /// <summary>
        /// Head length passed to the drawing routines. Scale multiplies it along with the point.
        /// </summary>
        internal double ArrowSize = 6.26;
        /// <summary>
        /// Shift of the head away from the point. It is multiplied by PointToMillimeter before
        /// drawing.
        /// </summary>
        internal PdfPoint ArrowOffset = new PdfPoint(0, 0);

        public ArrowToCommand(PathBuilder pathBuilder, PointBuilder<IArrowBuilder> point, ArrowStyle arrowStyle)
        {
            this.pathBuilder = pathBuilder;
            this.point = point;
            this.arrowStyle = arrowStyle;
            pathIndex = pathBuilder.Path.Count;
        }

        public PdfPoint LeftLowerCorner()
        {
            return point.GetLocation().DeepCopy();
        }

        public PdfPoint RightTopCorner()
        {
            return point.GetLocation().DeepCopy();
        }

        public IPathCommand Translate(double x, double y)
        {
            point.Offset(x, y);
            return this;
        }

        public IPathCommand Translate(PdfPoint offset)
        {
            return Translate(offset.GetX(), offset.GetY());
        }

        public IPathCommand Rotate(double rotationAngle)
        {
            point.Rotate(rotationAngle);
            return this;
        }

        public void Create()
        {
            // The first command of a path has no current point to draw from, so it starts the
            // subpath at its own point. The LineTo that follows then adds a segment of zero
            // length.
            if (pathIndex == 0)
            {
                pathBuilder.MoveTo(point.X, point.Y);
            }

            pathBuilder.LineTo(point.X, point.Y);
        }

        public void FinishDrawing()
        {
            var cb = pathBuilder.CanvasObject.CanvasBuilder;
            // The rotation of the head comes from the direction between the neighbouring command's
            // end point and this point.
            var angle = new PdfPoint(GetStartPoint(), point).GetAngle();
            var location = point.GetCurrentPageLocationOfPointOnCanvas().Add(ArrowOffset.DeepCopy().Scale(Conversion.PointToMillimeter));
            if (LineWidthArrowUnitPoints.HasValue)
            {
                cb.PdfCanvas.SetLineWidth((float)LineWidthArrowUnitPoints.Value);
            }
            if (ToWardsPreviouslyPoint)
            {
                // Turning by π makes the head face the neighbour. HeadTail puts the base of the
                // head at the location and its tip ArrowSize further on, in that direction.
                angle += Math.PI;
                switch (arrowStyle)
                {
                    case ArrowStyle.Arrow:
                        Structure.Common.Arrow.Arrow.HeadTail(cb.PdfCanvas, location,
                            angle,
                            pathBuilder.GetArrowColor(), ArrowSize);

                        break;
                    case ArrowStyle.SpanDirection:
                        Structure.Common.SpanDirection.SpanDirection.HeadTail(cb.PdfCanvas, location,
                            angle,
                            pathBuilder.GetArrowColor(), ArrowSize);


                        break;
                }

                // Each branch restores the line width before it returns, so the arrow's width does
                // not carry over into later strokes.
                ResetLineWidth();

                return;
            }

            switch (arrowStyle)
            {
                case ArrowStyle.Arrow:
                    Structure.Common.Arrow.Arrow.Head(cb.PdfCanvas, location,
                        angle,
                        pathBuilder.GetArrowColor(), ArrowSize);
                    break;
                case ArrowStyle.SpanDirection:
                    Structure.Common.SpanDirection.SpanDirection.Head(cb.PdfCanvas, location,
                        angle,
                        pathBuilder.GetArrowColor(), ArrowSize);
                    break;
            }

            ResetLineWidth();
        }

        private void ResetLineWidth()
        {
            if (!LineWidthArrowUnitPoints.HasValue)
            {
                return;
            }
            pathBuilder.CanvasObject.CanvasBuilder.PdfCanvas.SetLineWidth((float)pathBuilder.ShapeStyle.StrokeLineWidthUnitInPoints);
        }

        public PdfPoint GetEndPoint()
        {
            return point.GetLocation().DeepCopy();
        }

        public void Scale(double scalingFactor)
        {
            point.Scale(scalingFactor);
            ArrowSize *= scalingFactor;
        }

        private PdfPoint GetStartPoint()
        {
            var path = pathBuilder.Path;

            // In reverse mode the neighbour is the following command. When the index equals the
            // path count, the lookup wraps round to the first command.
            if (ArrowComesFromNextPoint)
            {
                if (path.Count == 1)
                {
                    return new PdfPoint(0, 0);
                }

                if (pathIndex == path.Count)
                {
                    return path.First().GetEndPoint();
                }

                return path[pathIndex + 1].GetEndPoint();
            }

            // A command that is alone in its path has no neighbour, so the origin is used as the
            // reference point for the direction.
            if (path.Count == 1)
            {
                return new PdfPoint(0, 0);
            }

            // The first command wraps round to the end point of the path's last command, which
            // gives a closed path a direction at its start.
            if (pathIndex == 0)
            {
                return path.Last().GetEndPoint();
            }

            return path[pathIndex - 1].GetEndPoint();
        }
    }
}
