/*
 * Draws two thin black arrows from the origin, one towards (1, 0) and one towards (-1, 0), each
 * with arrow size 0.3. A separate slanted line runs from (-1.1, -0.15) to (1.1, 0.15). The result
 * is stored under GetNameReference for GetDefaultIcon to read back at 10 by 6.
 */
using WelveTia.Print.Drawing.Icons;
using FluentPDF.File;
using iText.Layout.Element;

namespace PREFAB.Print.Drawing.Icons {
    public class SpanDirectionIcon : IPdfIcon {
        private readonly IPdfBuilder pdfBuilder;

        public SpanDirectionIcon(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference() {
            return "SpanDirectionIcon";
        }

        public IBlockElement GetDefaultIcon() {
            return pdfBuilder.Add.Images().ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6).Width(10).Build()
                .Build();
        }

        public void AddIconToImageLibrary() {
            pdfBuilder.Add.Canvas().HereAt(0)
                .AddShape().MoveTo(0, 0).SpanDirectionArrowTo(1, 0).SetArrowSize(.3)
                .MoveTo(0, 0).SpanDirectionArrowTo(-1, 0).SetArrowSize(.3)
                .Set().LineWidth(0.1).Stroke(FluentPDF.Enum.Color.Black)
                .Build().AddShape().MoveTo(-1.1, -0.15).LineTo(1.1, 0.15)
                .Build().StoreAsImage(GetNameReference());
        }
    }
}
