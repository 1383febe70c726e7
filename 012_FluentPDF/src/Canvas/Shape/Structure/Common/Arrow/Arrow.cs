/*
 * Draws filled triangular arrow heads on an iText canvas. Each routine places the triangle's
 * corners around a location, rotates them by an angle in radians and fills them in one color. Head
 * puts the tip at the location. HeadTail puts the base there and the tip further on.
 */
using System.Collections.Generic;
using FluentPDF.Common;
using iText.Kernel.Colors;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Structure.Common.Arrow
{
    internal static class Arrow
    {
        /// <summary>
        /// Fixed-size version: before rotation, the back corners sit 6.26 units behind the tip and
        /// 2.28 to either side. This version fills the triangle without stroking it.
        /// </summary>
        public static void Head(PdfCanvas pdfCanvas, PdfPoint headLocation, double rotation,
            DeviceRgb color)
        {
            var starPoint = new List<PdfPoint>
            {
                new PdfPoint(-6.26, 2.28),
                new PdfPoint(-6.26, -2.28)
            };


            pdfCanvas.MoveTo(headLocation.GetX(), headLocation.GetY());

            foreach (var point in starPoint)
            {
                point.Rotate(rotation).Translate(headLocation);
                pdfCanvas.LineTo(point.GetX(), point.GetY());
            }

            pdfCanvas.SetFillColor(color);
            pdfCanvas.ClosePath();
            pdfCanvas.Fill();
        }

        public static void Head(PdfCanvas pdfCanvas, PdfPoint headLocation, double rotation,
            DeviceRgb color, double size)
        {
            // The half-width of the base grows with size. For size 6.26 it is 2.28, which gives
            // the same triangle as the fixed overload.
            var starPoint = new List<PdfPoint>
            {
                new PdfPoint(-size, 0.3642172523961661 * size),
                new PdfPoint(-size, -0.3642172523961661 * size)
            };


            pdfCanvas.MoveTo(headLocation.GetX(), headLocation.GetY());

            foreach (var point in starPoint)
            {
                point.Rotate(rotation).Add(headLocation);
                pdfCanvas.LineTo(point.GetX(), point.GetY());
            }

            // Stroking with the fill color too traces the outline, so the head grows by the
            // current line width.
            pdfCanvas.SetFillColor(color).SetStrokeColor(color).ClosePath().FillStroke();
        }

        public static void HeadTail(PdfCanvas pdfCanvas, PdfPoint tailLocation, double rotation,
            DeviceRgb color, double size)
        {
            // The tip sits size units along the rotation from the tail. For example, size 6.26 at
            // rotation 0 puts it at the tail plus (6.26, 0).
            var headLocation = new PdfPoint(size, 0).Rotate(rotation).Add(tailLocation);
            var direction = new PdfPoint(tailLocation, headLocation).ConvertToUnitVector();
            // The two base corners lie on the line through the tail at right angles to the
            // direction, one on each side. They use the same half-width, in proportion to size, as
            // Head.
            var pointOne = direction.DeepCopy().PerpendicularCounterClockwise()
                .Scale(0.3642172523961661 * size)
                .Add(tailLocation);
            var pointTwo = direction.DeepCopy().PerpendicularClockwise()
                .Scale(0.3642172523961661 * size)
                .Add(tailLocation);

            var pointSet = new List<PdfPoint> { pointOne, pointTwo };


            pdfCanvas.MoveTo(headLocation.GetX(), headLocation.GetY());
            foreach (var point in pointSet)
            {
                pdfCanvas.LineTo(point.GetX(), point.GetY());
            }

            pdfCanvas.ClosePath().SetFillColor(color).SetStrokeColor(color)
                .FillStroke();
        }
    }
}
