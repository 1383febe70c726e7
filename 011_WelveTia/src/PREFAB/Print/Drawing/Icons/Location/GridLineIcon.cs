/*
 * Stores a circle holding the number 1 in the image library under GetNameReference. GetDefaultIcon
 * reads that canvas back by the same name at 10 by 6, so AddIconToImageLibrary must run first.
 */
using FluentPDF.File;
using iText.Layout.Element;
using WelveTia.Print.Drawing.Icons;

namespace PREFAB.Print.Drawing.Icons.Location {
    public class GridLineIcon : IPdfIcon {
        private readonly IPdfBuilder pdfBuilder;

        public GridLineIcon(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference() {
            return "GridLineIcon";
        }

        public IBlockElement GetDefaultIcon() {
            return pdfBuilder.Add.Images().ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6).Width(10).Build()
                .Build();
        }

        public void AddIconToImageLibrary() {
            pdfBuilder.Add.Canvas().HereAt(0)
                .AddContentInCircle().InsertionPoint(0, 0)
                .Append(1)
                .Build().StoreAsImage(GetNameReference());
        }
    }
}
