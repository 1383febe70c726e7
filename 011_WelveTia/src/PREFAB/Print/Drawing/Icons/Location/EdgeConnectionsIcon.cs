/*
 * Paints four filled shapes into a 15 by 15 icon and stores it in the image library under
 * GetNameReference. GetDefaultIcon reads it back by that name at 10 by 6, so AddIconToImageLibrary
 * has to run before the icon is read.
 */
using WelveTia.Print.Drawing.Icons;
using FluentPDF.File;
using iText.Layout.Element;

namespace PREFAB.Print.Drawing.Icons.Location {
    public class EdgeConnectionsIcon : IPdfIcon {

        private readonly IPdfBuilder pdfBuilder;

        public EdgeConnectionsIcon(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        public void AddIconToImageLibrary() {
            FluentPDF.Canvas.ICanvasBuilderFacade canvas = pdfBuilder.Add.Canvas().HereAt(0);
            // Shapes are painted in order, so later fills cover earlier ones: a white strip over x
            // 1 to 4, a light gray block from x 4 to 14.9, a gray frame one unit wide, then a
            // black bar over x 0 to 1.
            canvas.AddShape().MoveTo(1, 0.1).LineTo(4, 0.1).LineTo(4, 14.9)
                .LineTo(1, 14.9).Close().Set().Fill(FluentPDF.Enum.Color.White)
                .Build().AddShape().MoveTo(4, 0).LineTo(14.9, 0)
                .LineTo(14.9, 14.9).LineTo(4, 14.9).Close().Set().Fill(FluentPDF.Enum.Color.LightGray)
                .Build().AddShape().MoveTo(0.9, 0).LineTo(15, 0)
                .LineTo(15, 15).LineTo(0.9, 15).LineTo(0.9, 14)
                .LineTo(14, 14).LineTo(14, 1).LineTo(0.9, 1).Close().Set().Fill("#999999")
                .Build().AddShape().MoveTo(0, 0).LineTo(1, 0)
                .LineTo(1, 15).LineTo(0, 15).Close().Set().Fill(FluentPDF.Enum.Color.Black)
                .Build();

            canvas.StoreAsImage(GetNameReference());
        }

        public IBlockElement GetDefaultIcon() {
            return pdfBuilder.Add.Images().ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6).Width(10).Build()
                .Build();
        }

        public string GetNameReference() {
            return "EdgeConnectionsIcon";
        }
    }
}
