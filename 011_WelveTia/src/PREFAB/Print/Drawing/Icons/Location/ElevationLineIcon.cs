/*
 * Stores a circle holding the text "X-X" in the image library under GetNameReference.
 * GetDefaultIcon reads the stored canvas back by the same name at 10 by 6, so
 * AddIconToImageLibrary must have run before the icon is requested.
 */
using FluentPDF.File;
using iText.Layout.Element;
using WelveTia.Print.Drawing.Icons;

namespace PREFAB.Print.Drawing.Icons.Location {
    public class ElevationLineIcon : IPdfIcon {
        private readonly IPdfBuilder pdfBuilder;

        public ElevationLineIcon(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference() {
            return "ElevationLineIcon";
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
                .Append("X-X")
                .Build().StoreAsImage(GetNameReference());
        }
    }
}
