using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Shells.Walls
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface ISlab :
        IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>>,
        IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>,
        IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>,
        ISlabBuilder,
        IAlignmentBuilder<ISlabBuilder>
    {
    }
}
