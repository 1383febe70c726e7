/*
 * Draws a three by three grid of white strokes and stores it in the image library under
 * GetNameReference. GetDefaultIcon reads it back as a 6 by 6 square, matching the grid's equal
 * width and height.
 */
using System.Collections.Generic;
using Common.Geometry;
using FluentPDF.File;
using iText.Layout.Element;
using WelveTia.Print.Drawing.Icons;

namespace PREFAB.Print.Drawing.Icons.Location {
    public class GridLineGridIcon : IPdfIcon {
        private readonly IPdfBuilder pdfBuilder;

        public GridLineGridIcon(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference() {
            return "GridLineGridIcon";
        }

        public IBlockElement GetDefaultIcon() {
            return pdfBuilder.Add.Images().ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6).
                Width(6).Build()
                .Build();
        }

        public void AddIconToImageLibrary() {
            var pathBuilder = pdfBuilder.Add.Canvas().HereAt(0).AddShape();
            var gridSpacing = 5.0;
            var lines = new List<LineSegment2D>();
            // With spacing 5, the three passes put horizontal lines at y 2.5, 7.5 and 12.5, each
            // running from x 0 to 15. Each line's swapped copy gives the vertical line at the same
            // x, and the swap is made on copies so the horizontal segment's points stay as they
            // are.
            for (int i = 0; i < 3; i++) {
                var start = new Point2D(0 * gridSpacing, gridSpacing / 2 + i * gridSpacing);
                var end = new Point2D(3 * gridSpacing, gridSpacing / 2 + i * gridSpacing);
                lines.Add(LineSegment2D.NewLineSegment().Point1(start).Point2(end));
                lines.Add(LineSegment2D.NewLineSegment().Point1(start.DeepCopy().SwapXY()).Point2(end.DeepCopy().SwapXY()));
            }
            // All six segments go into one path, so the single Stroke call below styles them
            // together.
            foreach (var line in lines) {
                pathBuilder.MoveTo(line.Point1.X, line.Point1.Y).LineTo(line.Point2.X, line.Point2.Y);
            }
            pathBuilder.Set().Stroke(FluentPDF.Enum.Color.White).Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
