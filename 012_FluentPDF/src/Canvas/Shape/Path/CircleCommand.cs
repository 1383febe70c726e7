/*
 * Records one full circle in a path as a centre point builder plus a radius. Its bounding box and
 * end point are worked out from those two values, and Create emits a single circle on the iText
 * PdfCanvas at the centre's current page location. Translate and Rotate change only the centre,
 * while Scale changes both centre and radius, so the box and end point follow the latest
 * transform.
 */
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path
{
    internal sealed class CircleCommand : IPathCommand
    {
        private readonly PointBuilder<IRadiusBuilder<IPathBuilder>> center;
        private double radius;

        public CircleCommand(PointBuilder<IRadiusBuilder<IPathBuilder>> center, double radius)
        {
            this.center = center;
            this.radius = radius;
        }

        /// <summary>
        /// The box is the centre shifted by the radius on both axes. Centre (10, 20) with radius 5
        /// gives (5, 15) here and (15, 25) from RightTopCorner.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            return center.GetLocation().DeepCopy().Subtract(radius, radius);
        }

        public PdfPoint RightTopCorner()
        {
            return center.GetLocation().DeepCopy().Add(radius, radius);
        }

        public IPathCommand Translate(double x, double y)
        {
            center.Offset(x, y);
            return this;
        }

        public IPathCommand Translate(PdfPoint offset)
        {
            return Translate(offset.GetX(), offset.GetY());
        }

        public IPathCommand Rotate(double rotationAngle)
        {
            center.Rotate(rotationAngle);
            return this;
        }

        public void Create()
        {
            var pdfCanvas = center.CanvasObject.CanvasBuilder.PdfCanvas;
            var centerPointRelativeToCurrentCanvasCorner = center.GetCurrentPageLocationOfPointOnCanvas();
            // The radius is multiplied by Conversion.PointToMillimeter at this point, while the
            // centre's coordinates are passed exactly as GetCurrentPageLocationOfPointOnCanvas
            // returns them.
            pdfCanvas.Circle(centerPointRelativeToCurrentCanvasCorner.X,
                centerPointRelativeToCurrentCanvasCorner.Y, radius * Conversion.PointToMillimeter);
        }

        public void FinishDrawing()
        {
        }

        /// <summary>
        /// The end point is the rightmost point on the circle, so centre (10, 20) with radius 5
        /// gives (15, 20).
        /// </summary>
        public PdfPoint GetEndPoint()
        {
            return center.GetLocation()
                .DeepCopy()
                .Add(radius, 0);
        }

        public void Scale(double scalingFactor)
        {
            center.Scale(scalingFactor);
            radius *= scalingFactor;
        }
    }
}
