/*
 * Entry point for creating shells. Wall and Plate share one chain: material Guid, thickness,
 * placement, local x and y axes, and outer geometry, ending in ISlabBuilder. Panel opens a
 * separate type chain.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.FictitiousShell;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Shells.Panel;
using Fluent.StruXML.Shells.Walls;

namespace Fluent.StruXML.Shells
{
    public interface IShellBuilder : IFluentInterface
    {
        IMaterialGuidBuilder<
            IThicknessBuilder<
                IPlacementBuilder<
                    ILocalXBuilder<
                        ILocalYBuilder<
                            IOuterGeometry<ISlabBuilder>>>>>> Wall();

        IMaterialGuidBuilder<
            IThicknessBuilder<
                IPlacementBuilder<
                    ILocalXBuilder<
                        ILocalYBuilder<
                            IOuterGeometry<ISlabBuilder>>>>>> Plate();

        IPanelTypeBuilder Panel();
        /// <summary>
        /// Skips material and thickness; starts at placement and ends in the fictitious-shell
        /// property setters.
        /// </summary>
        IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IFictitiousShellBuilder>>>> FictitiousShell();
    }
}
