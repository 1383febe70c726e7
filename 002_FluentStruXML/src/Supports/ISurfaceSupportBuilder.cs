/*
 * Entry to support creation. PredefinedType leads to group builders, which go from Guid and name
 * straight to rigidity. Support leads to point, line and surface chains, which first take geometry
 * and directions.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Supports
{
    public interface ISupportBuilder : IFluentInterface
    {
        ISupportGroupBuilder PredefinedType();

        ISupportCreationBuilder Support();
    }

    public interface ISupportCreationBuilder : IFluentInterface
    {
        /// <summary>
        /// A point support takes a location and both x and y directions before the connection type.
        /// </summary>
        IGuidBuilder<INameBuilder<ILocationBuilder<Supports.PointSupport.IXDirectionBuilder<Supports.PointSupport.IYDirectionBuilder<Supports.PointSupport.Rigidity.IPointSupportConnectionTypeBuilder>>>>> PointSupport();
        /// <summary>
        /// A line support takes start and end points, then only a y direction, reusing the point
        /// support step.
        /// </summary>
        IGuidBuilder<INameBuilder<Supports.LineSupport.ILineSupportStartPointBuilder<Supports.LineSupport.ILineSupportEndPointBuilder<Supports.PointSupport.IYDirectionBuilder<Supports.LineSupport.Rigidity.ILineSupportConnectionTypeBuilder>>>>> LineSupport();
        /// <summary>
        /// A surface support reuses the shell placement, local axes and outer geometry steps.
        /// </summary>
        IGuidBuilder<INameBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<Supports.SurfaceSupport.IISurfaceSupportBuilder>>>>>> SurfaceSupport();
    }

    public interface ISupportGroupBuilder : IFluentInterface
    {
        IGuidBuilder<INameBuilder<Supports.PointSupport.Rigidity.IPointSupportRigidityBuilder>> PointSupport();
        IGuidBuilder<INameBuilder<Supports.LineSupport.Rigidity.ILineSupportRigidityBuilder>> LineSupport();
        IGuidBuilder<INameBuilder<Supports.SurfaceSupport.Rigidity.ISurfaceSupportRigidityBuilder>> SurfaceSupport();
    }
}
