/*
 * Adds a "Direction" heading and two buttons that toggle between the "Up" and "Down" force layers.
 * The heading's canvas offset depends on the page type, and floor plan and surface load plan pages
 * get nothing at all. Both layers are kept out of the layer list, and "Up" starts hidden, so
 * downward forces show first. Each button is placed 0.5 below the element added before it, carries
 * a red up arrow or a blue down arrow icon, hides the opposite layer, and shows that side's
 * "EyeSlashed" layer.
 */
using Common.ExtensionMethods;
using Common.Language.Geometry;
using Domain.Language.Printing;
using FluentPDF.Enum;
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers
{
    public class UpDownLayerButtons : IAddLayerButtons
    {
        private readonly FluentPDF.File.IPdfBuilder pdfBuilder;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();


        public UpDownLayerButtons(FluentPDF.File.IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public void AddLayerButtons(StoreyFloorPlanEnum type)
        {
            // Layerbuttons up and down
            var x = 9;
            // x and additionalOffset become the heading's canvas Offset. The default is (9, 0).
            // One-combination pages use (15, 0), and the all-combinations page uses (15, -2),
            // which sits between the Location heading at 8 and the combo box at 20.
            var additionalOffset = 0;
            switch (type)
            {
                case StoreyFloorPlanEnum.OneLoadCombinationOnPage:
                    x = 15;
                    break;

                case StoreyFloorPlanEnum.AllLoadCombinationOnPage:
                    x = 15;
                    additionalOffset = -2;
                    break;
                case StoreyFloorPlanEnum.FloorPlan:
                case StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations:
                case StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases:
                    // These page types return before any text, layer or button is added.
                    return;
            }

            pdfBuilder.ContinueCanvas().AddText().InsertionPoint().RelativeToCanvas().Offset(x, additionalOffset)
                .RectanglePosition(LocationRectangle.LeftTop).Append(geometryLanguage.Direction.UppercaseFirst()).VerticalAlignment(VerticalAlignment.Middle)
                .TextStyle.Size(16).Return().Build();

            // "Up" starts hidden in the view and "Down" visible, so the opening state shows
            // downward forces only.
            pdfBuilder.ContinueCanvas().Layer
                .Name("Up").HideInLayers().HideInView().Build();
            pdfBuilder.ContinueCanvas().Layer
                .Name("Down").HideInLayers().Build();

            // The icon image is built inline on every call: a red FontAwesome up arrow at size
            // 1.4. The button is placed 0.5 below the Direction heading.
            pdfBuilder
                .ContinueCanvas()
                .AddHideLayerButton()
                .InsertionPoint()
                .RelativeToLast()
                .Offset(0, -0.5)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Icon(pdfBuilder.Add.Images().FontAwesomeSolid().ArrowUp().Color(FluentPDF.Enum.Color.Red)
                    .Size(1.4).Build().Build())
                .Width(1)
                .Height(1.3)
                .Description(printingLanguage.UpwardForces)
                .AddToLayer("Up")
                .AddLayerToHide("Down")
                .AddLayerToShowOnHide("DownEyeSlashed")
                .Build();

            // Placed 0.5 below the Up button. It joins "Down", hides "Up" and shows
            // "UpEyeSlashed", mirroring the Up button.
            pdfBuilder
                .ContinueCanvas()
                .AddHideLayerButton()
                .InsertionPoint()
                .RelativeToLast()
                .Offset(0, -0.5)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Icon(pdfBuilder.Add.Images().FontAwesomeSolid().ArrowDown().Color(FluentPDF.Enum.Color.Blue)
                    .Size(1.4).Build().Build())
                .Width(1)
                .Height(1.3)
                .Description(printingLanguage.DownwardForces)
                .AddToLayer("Down")
                .AddLayerToHide("Up")
                .AddLayerToShowOnHide("UpEyeSlashed")
                .Build();
        }
    }
}
