using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;
using Fluent.StruXML.Loads.Common;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Loads.SurfaceLoad
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface ISurfaceLoad :
        IGuidBuilder<ILoadCaseGuidBuilder<IDirectionBuilder<ILocationBuilder<IQuaternionBuilder<ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>>>>>>,
        ILoadCaseGuidBuilder<IDirectionBuilder<ILocationBuilder<IQuaternionBuilder<ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>>>>>,
        IDirectionBuilder<ILocationBuilder<IQuaternionBuilder<ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>>>>,
        ILocationBuilder<IQuaternionBuilder<ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>>>,
        IQuaternionBuilder<ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>>,
        ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>,
        IOuterGeometry<ISurfaceLoadBuilder>,
        ISurfaceLoadBuilder,
        IHoleBuilder<ISurfaceLoadBuilder>
    {
    }
}
