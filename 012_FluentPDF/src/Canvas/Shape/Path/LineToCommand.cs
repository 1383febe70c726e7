/*
 * Wraps one path point as a straight segment. The point builder is the only state, so bounding
 * box, end point, translation, rotation and scaling all act on that single point, and Create emits
 * a LineTo to the point's current page location on the canvas that its canvas object belongs to.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path
{
    internal sealed class LineToCommand : IPathCommand
    {
        private readonly PointBuilder<IPathBuilder> point;

        public LineToCommand(PointBuilder<IPathBuilder> point)
        {
            this.point = point;
        }

        /// <summary>
        /// A lone point is its own bounding box, so both corner methods return its location.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            return point.GetLocation();
        }

        public PdfPoint RightTopCorner()
        {
            return point.GetLocation();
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
            var pdfCanvas = point.CanvasObject.CanvasBuilder.PdfCanvas;
            var pointRelativeToCurrentCanvasCorner = point.GetCurrentPageLocationOfPointOnCanvas();
            pdfCanvas.LineTo(pointRelativeToCurrentCanvasCorner.X, pointRelativeToCurrentCanvasCorner.Y);
        }

        public void FinishDrawing()
        {
        }

        /// <summary>
        /// The end point is the segment's target, handed back through DeepCopy rather than as the
        /// stored location.
        /// </summary>
        public PdfPoint GetEndPoint()
        {
            return point.GetLocation().DeepCopy();
        }

        public void Scale(double scalingFactor)
        {
            point.Scale(scalingFactor);
        }
    }
}
