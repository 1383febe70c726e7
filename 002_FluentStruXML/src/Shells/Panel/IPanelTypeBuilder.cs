/*
 * Picking a panel type fixes the rest of the chain through nested generic return types, and both
 * paths end at IPanelAlignmentBuilder.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Shells.Panel
{

  /* panel type: e.g. FLOOR_CFS, ROOF_TIMBER, WALL_CONCRETE */
  public interface IPanelTypeBuilder : IFluentInterface
  {
    IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>>>> SetPanelTypeConcrete();
    /// <summary>
    /// Unlike concrete, timber skips the material Guid and starts at thickness.
    /// </summary>
    IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>>> SetPanelTypeTimber();
  }
}
