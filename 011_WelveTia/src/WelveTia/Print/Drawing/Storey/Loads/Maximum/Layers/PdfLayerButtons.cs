/*
 * Combines the three button builders behind one IAddLayerButtons call. It passes the same page
 * type to the up/down, load case and load combination builders, in that order, and each builder
 * decides for itself whether that type applies. The call order is the order in which their
 * elements are added to the canvas.
 */
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers
{
    public class PdfLayerButtons : IAddLayerButtons
    {
        private readonly UpDownLayerButtons upDownLayerButtons;
        private readonly LoadCombinationLayerButtons loadCombinationLayerButtons;
        private readonly LoadCaseLayerButtons loadCaseLayerButtons;

        public PdfLayerButtons(UpDownLayerButtons upDownLayerButtons, 
            LoadCombinationLayerButtons loadCombinationLayerButtons,
            LoadCaseLayerButtons loadCaseLayerButtons)
        {
            this.upDownLayerButtons = upDownLayerButtons;
            this.loadCombinationLayerButtons = loadCombinationLayerButtons;
            this.loadCaseLayerButtons = loadCaseLayerButtons;
        }

        public void AddLayerButtons(StoreyFloorPlanEnum type)
        {
            upDownLayerButtons.AddLayerButtons(type);
            loadCaseLayerButtons.AddLayerButtons(type);
            loadCombinationLayerButtons.AddLayerButtons(type);
        }
    }
}
