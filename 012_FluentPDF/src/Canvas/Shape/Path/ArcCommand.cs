/*
 * Draws a circular arc as one step of a path and reports how far it extends, for layout. The arc
 * is held as a center point builder, a radius and start and end angles in radians. Translate,
 * Rotate and Scale change these values in place, so later bounding-box and drawing calls see the
 * new values. Create draws a straight line to the arc's first point and then the cubic Bézier
 * segments that iText computes for the arc. GetEndPoint gives the point where the next path
 * command carries on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    internal sealed class ArcCommand : IPathCommand
    {
        private readonly PointBuilder<IRadiusBuilder<Arc.IStartAngle>> center;
        private double radius;
        private double startAngle;
        private double endAngle;


        public ArcCommand(PointBuilder<IRadiusBuilder<Arc.IStartAngle>> center,
            double radius, double startAngle, double endAngle)
        {
            this.center = center;
            this.radius = radius;
            this.startAngle = startAngle;
            this.endAngle = endAngle;
        }

        public PdfPoint LeftLowerCorner()
        {
            var cornerList = GetArcCorners();
            // The corners are offsets from the center. The lowest X and the lowest Y among them,
            // added to a copy of the center, give the lower-left point of the box.
            var cornerLeftLower = new PdfPoint(cornerList.Min(x => x.X), cornerList.Min(x => x.Y));
            return center.GetLocation().DeepCopy().Add(cornerLeftLower);
        }

        public PdfPoint RightTopCorner()
        {
            var cornerList = GetArcCorners();
            var cornerRightTop = new PdfPoint(cornerList.Max(x => x.X), cornerList.Max(x => x.Y));
            return center.GetLocation().DeepCopy().Add(cornerRightTop);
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
            // Rotating the center about its pivot also turns the arc itself, so both angles gain
            // the same rotation.
            startAngle += rotationAngle;
            endAngle += rotationAngle;
            return this;
        }

        public void Create()
        {
            var cb = center.CanvasObject.CanvasBuilder;
            var centerPoint = center.GetCurrentPageLocationOfPointOnCanvas().DeepCopy();
            var pdfCanvas = cb.PdfCanvas;

            // Values Converted from draw units to unit points
            var radiusUnitPoints = radius * Conversion.PointToMillimeter;
            // Drawing a line to the arc's start joins the arc to whatever the path drew before, so
            // the curve does not begin with a gap.
            var firstPoint = new PdfPoint(radiusUnitPoints, 0).Rotate(startAngle)
                .Add(centerPoint);
            pdfCanvas.LineTo(firstPoint.X, firstPoint.Y);
            // BezierArc takes the circle's bounding square and angles in degrees, so the radians
            // are converted. The extent it receives is the end angle minus the start angle.
            var bezierPoints = PdfCanvas.BezierArc(
                    centerPoint.X - radiusUnitPoints, centerPoint.Y - radiusUnitPoints,
                    centerPoint.X + radiusUnitPoints, centerPoint.Y + radiusUnitPoints,
                    startAngle * 180 / Math.PI,
                    (endAngle - startAngle) * 180 / Math.PI
                )
                .ToList();
            if (!bezierPoints.Any())
            {
                return;
            }

            // Each entry holds eight numbers: the segment's start point, two control points and
            // its end point. The start point is already the current point, so only elements 2 to 7
            // go to CurveTo.
            foreach (var point in bezierPoints)
            {
                pdfCanvas.CurveTo(point[2], point[3], point[4], point[5], point[6], point[7]);
            }
        }


        public void FinishDrawing()
        {
        }

        public PdfPoint GetEndPoint()
        {
            // The end point is worked out from the center location and the radius in the same
            // drawing units as the corner methods, not in the converted units that Create uses.
            return center.GetLocation().DeepCopy().Add(new PdfPoint(Math.Cos(endAngle),
                Math.Sin(endAngle)).Scale(radius));
        }

        public void Scale(double scalingFactor)
        {
            center.Scale(scalingFactor);
            radius *= scalingFactor;
        }

        private List<PdfPoint> GetArcCorners()
        {
            // The circle reaches its extreme X or Y at multiples of a quarter turn inside the
            // angle range, so those points are added to the two ends. Example: start 0 and end π
            // give firstDevisor 1 and secondDevisor 2, which adds the points at π/2 and π.
            var firstDevisor = (int)Math.Floor(Math.Min(startAngle, endAngle) / (Math.PI / 2)) + 1;
            var secondDevisor = (int)Math.Floor(Math.Max(startAngle, endAngle) / (Math.PI / 2));
            var corners = new List<PdfPoint>
            {
                new PdfPoint(Math.Cos(startAngle) * radius, Math.Sin(startAngle) * radius),
                new PdfPoint(Math.Cos(endAngle) * radius, Math.Sin(endAngle) * radius)
            };
            for (var i = firstDevisor; i <= secondDevisor; i++)
            {
                var angle = (i * Math.PI) / 2;
                corners.Add(new PdfPoint(Math.Cos(angle) * radius, Math.Sin(angle) * radius));
            }

            return corners;
        }
    }
}
