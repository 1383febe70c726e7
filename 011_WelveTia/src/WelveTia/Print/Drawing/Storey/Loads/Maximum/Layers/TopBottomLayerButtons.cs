/*
 * Adds a "Location" heading and two toggle buttons that switch the drawing between the "Top" and
 * "Bottom" layers. Both layers are kept out of the layer list. "Top" starts hidden, so the bottom
 * reactions show first. Each button places itself just below the element added before it, joins
 * its own layer, hides the opposite one, and shows that side's "EyeSlashed" layer. Unlike
 * UpDownLayerButtons, this class adds its content for every page type.
 */
using Common.ExtensionMethods;
using Common.Language.Geometry;
using Domain.Language.Printing;
using FluentPDF.Enum;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers
{
    public class TopBottomLayerButtons : IAddLayerButtons
    {
        private readonly FluentPDF.File.IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        public TopBottomLayerButtons(FluentPDF.File.IPdfBuilder pdfBuilder, PdfIcons pdfIcons)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
        }

        public void AddLayerButtons(StoreyFloorPlanEnum type)
        {
            // heightText is used as the heading's first Offset value, the same slot
            // UpDownLayerButtons fills with x. additionalOffset is the second value.
            var heightText = 2d;
            var additionalOffset = 0d;
            // Any other page type keeps (2, 0). The all-combinations page gets (8, -2), which
            // matches the -2 used by UpDownLayerButtons on that page, so both headings share one
            // row.
            switch (type)
            {
                case StoreyFloorPlanEnum.OneLoadCombinationOnPage: // In one load combinations page, extra layerbutton
                    heightText = 8;
                    break;

                case StoreyFloorPlanEnum.AllLoadCombinationOnPage: // In all load combinations page, extra layerbutton and an extra load combinations combo box
                    heightText = 8;
                    additionalOffset = -2;
                    break;
            }

            pdfBuilder
            .ContinueCanvas()
            .AddText()
            .InsertionPoint().RelativeToCanvas().Offset(heightText, additionalOffset)
            .RectanglePosition(LocationRectangle.LeftTop)
            .Append(geometryLanguage.Location.UppercaseFirst())
            .TextStyle.Size(16).Return()
            .VerticalAlignment(VerticalAlignment.Middle)
            .Build();

            // "Top" is hidden from both the layer list and the view at the start, while "Bottom"
            // stays visible. The buttons below then swap the two.
            pdfBuilder.ContinueCanvas().Layer.Name("Top").HideInLayers().HideInView().Build();
            pdfBuilder.ContinueCanvas().Layer.Name("Bottom").HideInLayers().Build();

            // Offset (0, -0.5) is taken relative to the heading just added, so this button hangs
            // below it. The second button then hangs below this one.
            pdfBuilder
            .ContinueCanvas()
            .AddHideLayerButton()
            .InsertionPoint().RelativeToLast().Offset(0, -0.5)
            .RectanglePosition(LocationRectangle.LeftBottom)
            .VerticalAlignment(VerticalAlignment.Middle)
            .Icon(pdfIcons.ForcesTopIcon.GetNameReference())
            .Width(1)
            .Height(1.3)
            .Description(printingLanguage.ReactionsTop)
            .AddToLayer("Top")
            .AddLayerToHide("Bottom")
            .AddLayerToShowOnHide("BottomEyeSlashed")
            .Build();

            // This mirrors the Top button: it joins "Bottom", hides "Top" and shows
            // "TopEyeSlashed".
            pdfBuilder
                .ContinueCanvas()
                .AddHideLayerButton()
                .InsertionPoint().RelativeToLast().Offset(0, -0.5)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Icon(pdfIcons.ForcesBottomIcon.GetNameReference())
                .Width(1)
                .Height(1.3)
                .Description(printingLanguage.ReactionsBottom)
                .AddToLayer("Bottom")
                .AddLayerToHide("Top")
                .AddLayerToShowOnHide("TopEyeSlashed")
                .Build();
        }
    }
}
