/*
 * Renders a fixed sample text on a canvas and stores it in the image library under the name from
 * GetNameReference. GetDefaultIcon reads that same stored canvas back as a 10 by 6 image, so the
 * library entry has to be added first.
 */
using WelveTia.Print.Drawing.Icons;
using FluentPDF.File;
using iText.Layout.Element;

namespace PREFAB.Print.Drawing.Icons {
    public class LoadArrowTextIcon : IPdfIcon {
        private readonly IPdfBuilder pdfBuilder;

        public LoadArrowTextIcon(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference() {
            return "LoadArrowTextIcon";
        }

        public IBlockElement GetDefaultIcon() {
            return pdfBuilder.Add.Images().ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6).Width(10).Build()
                .Build();
        }

        public void AddIconToImageLibrary() {
            pdfBuilder.Add.Canvas().HereAt(0).AddText()
                .InsertionPoint(0, 0)
                .Append("12,3  ̇  4,56")
                .Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
