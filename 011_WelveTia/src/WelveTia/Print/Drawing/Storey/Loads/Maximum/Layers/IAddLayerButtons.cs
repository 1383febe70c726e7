/*
 * Adds layer buttons for a given floor-plan type.
 */
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers
{
  public interface IAddLayerButtons
  {
    void AddLayerButtons(StoreyFloorPlanEnum type);
  }
}
