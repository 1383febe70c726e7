/*
 * Starts a new subpath at one point. The point builder is the only state, and corners, end point
 * and every transform are taken from or applied to that point. Create emits a MoveTo at the
 * point's current page location, which sets where the next LineTo or curve begins.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path
{
    internal sealed class MoveToCommand : IPathCommand
    {
        private readonly PointBuilder<IPathBuilder> point;

        public MoveToCommand(PointBuilder<IPathBuilder> point)
        {
            this.point = point;
        }

        /// <summary>
        /// Both corners are the point itself, so a MoveTo still widens the path's bounding box even
        /// when nothing is drawn from it.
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

        /// <summary>
        /// The conversion to page coordinates happens here, at Create time, so any earlier
        /// Translate, Rotate or Scale on the point is already included.
        /// </summary>
        public void Create()
        {
            var pdfCanvas = point.CanvasObject.CanvasBuilder.PdfCanvas;
            var pointRelativeToCurrentCanvasCorner = point.GetCurrentPageLocationOfPointOnCanvas();
            pdfCanvas.MoveTo(pointRelativeToCurrentCanvasCorner.X, pointRelativeToCurrentCanvasCorner.Y);
        }

        public void FinishDrawing()
        {
        }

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
