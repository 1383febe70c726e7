/*
 * Draws half arrow heads on an iText canvas: a filled triangle on only the counter-clockwise side
 * of the direction line. The routines match those in Arrow, except that one back corner lies on
 * the shaft's axis. Head ends at the location, and HeadTail starts from it.
 */
using System.Collections.Generic;
using FluentPDF.Common;
using iText.Kernel.Colors;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Structure.Common.SpanDirection
{
    internal static class SpanDirection
    {
        

        public static void Head(PdfCanvas pdfCanvas, PdfPoint headLocation, double rotation,
            DeviceRgb color, double size)
        {
            // Before rotation the second corner is (-size, 0), on the axis, so only the side with
            // positive Y is drawn.
            var starPoint = new List<PdfPoint>
            {
                new PdfPoint(-size, 0.3642172523961661 * size),
                new PdfPoint(-size, 0)
            };


            pdfCanvas.MoveTo(headLocation.GetX(), headLocation.GetY());

            foreach (var point in starPoint)
            {
                point.Rotate(rotation).Add(headLocation);
                pdfCanvas.LineTo(point.GetX(), point.GetY());
            }

            pdfCanvas.SetFillColor(color).SetStrokeColor(color).ClosePath().FillStroke();
        }

        public static void HeadTail(PdfCanvas pdfCanvas, PdfPoint tailLocation, double rotation,
            DeviceRgb color, double size)
        {
            var headLocation = new PdfPoint(size, 0).Rotate(rotation).Add(tailLocation);
            var direction = new PdfPoint(tailLocation, headLocation).ConvertToUnitVector();
            var pointOne = direction.DeepCopy().PerpendicularCounterClockwise()
                .Scale(0.3642172523961661 * size).Add(tailLocation);
            // Scaling by zero puts the second base corner on the tail itself. This leaves a right
            // triangle whose straight side runs along the shaft.
            var pointTwo = direction.DeepCopy().PerpendicularClockwise()
                .Scale(0).Add(tailLocation);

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
