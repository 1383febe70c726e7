/*
 * Builds a storey label icon from a placeholder storey and stores it in the image library under
 * GetNameReference. GetDefaultIcon reads it back at 30 by 10, wider than the other icons.
 */
using Common.Geometry;
using Domain.DataTransferObject.Storey;
using Domain.Models.Dimension.Storey;
using FluentPDF.File;
using iText.Layout.Element;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Object;
using Common.ExtensionMethods;
using Common.Language.Architecture;

namespace PREFAB.Print.Drawing.Icons.Location {
    public class StoreyIcon : IPdfIcon {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfCanvasStoreyLabel pdfCanvasStoreyLabel;
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        public StoreyIcon(IPdfBuilder pdfBuilder, PdfCanvasStoreyLabel pdfCanvasStoreyLabel) {
            this.pdfBuilder = pdfBuilder;
            this.pdfCanvasStoreyLabel = pdfCanvasStoreyLabel;
        }

        public string GetNameReference() {
            return "StoreyIcon";
        }

        public IBlockElement GetDefaultIcon() {
            return pdfBuilder.Add.Images().ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(10).Width(30).Build()
                .Build();
        }

        public void AddIconToImageLibrary() {
            // The storey is a sample only, with a fixed height of 3.11 and the localized word for
            // storey, capitalised, as its name, so the icon is the same for every drawing.
            var dummyStorey = new Domain.Models.Dimension.Storey.Storey() { Height = 3.11, Name = architectureLanguage.Storey.UppercaseFirst() };
            var builder = pdfBuilder.Add.Canvas().HereAt(0);
            pdfCanvasStoreyLabel.CreateStoreyLabel(dummyStorey, new Point2D(0, 0), new Point2D(1, 0));
            // The label is drawn by pdfCanvasStoreyLabel, not through builder. Builder, fetched
            // before the label was drawn, then scales the added content by 10 through
            // ScaleAddedExceptFontSize and stores the result.
            builder.Scaling().ScaleAddedExceptFontSize(10).StoreAsImage(GetNameReference());
        }
    }
}
