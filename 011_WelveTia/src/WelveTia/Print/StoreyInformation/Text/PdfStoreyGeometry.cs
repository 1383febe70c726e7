/*
 * Writes the width and height of the current location's bounding box, excluding anchorage, as two
 * lines of text on the continued canvas, just below the last placed item.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Geometry;
using Domain.Services.Selector;
using FluentPDF.Enum;
using FluentPDF.File;


namespace WelveTia.Print.StoreyInformation.Text
{
    public class PdfStoreyGeometry
    {
        public PdfStoreyGeometry(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
        }

        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();

        public void CreateGeometryInformation()
        {
            // Anchorage is excluded from this box, so the printed size does not include it.
            BoundingBox2D boundingBox = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();

            // Placed 4 units below the last item, anchored at its left-top corner. Size.X is
            // printed as the width and Size.Y as the height, both followed by " m".
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint()
                .RelativeToLast()
                .Offset(0, -4)
                .RectanglePosition(LocationRectangle.LeftTop)
                .Append(geometryLanguage.Width.UppercaseFirst())
                .AppendEqual()
                .Append(boundingBox.Size.X)
                .Append(" m")
                .VerticalAlignment(VerticalAlignment.Middle)
                .AppendLine()
                .Append(geometryLanguage.Height.UppercaseFirst())
                .AppendEqual()
                .Append(boundingBox.Size.Y)
                .Append(" m")
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();
        }
    }
}
