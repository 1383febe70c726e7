/*
 * Places the Font Awesome solid tags image at the canvas origin and stores that canvas in the
 * image library under GetNameReference. GetDefaultIcon reads it back by the same name at 10 by 6,
 * so the library entry must exist first.
 */
using WelveTia.Print.Drawing.Icons;
using FluentPDF.File;
using iText.Layout.Element;

namespace PREFAB.Print.Drawing.Icons {
    public class TagIcon : IPdfIcon {
        private readonly IPdfBuilder pdfBuilder;

        public TagIcon(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference() {
            return "TagIcon";
        }

        public IBlockElement GetDefaultIcon() {
            return pdfBuilder.Add.Images().ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6).Width(10).Build()
                .Build();
        }

        public void AddIconToImageLibrary() {
            pdfBuilder.Add.Canvas().HereAt(0).AddContent()
                .InsertionPoint(0, 0)
                .Add(pdfBuilder.Add.Images().FontAwesomeSolid().Tags().Build().Build())
                .Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
