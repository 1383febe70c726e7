using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Supports.Rigidity;

namespace Fluent.StruXML.Supports.SurfaceSupport
{
    /// <summary>
    /// A surface support: Guid, name and placement, its geometry (from SurfaceBuilder), then a predefined group.
    /// </summary>
    public interface IISurfaceSupportBuilder :
        IGuidBuilder<INameBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IISurfaceSupportBuilder>>>>>>,
        INameBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IISurfaceSupportBuilder>>>>>,
        IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IISurfaceSupportBuilder>>>>,
        IFluentInterface
    {
        IGroupSupportBuilder PredefinedType();
    }
}
