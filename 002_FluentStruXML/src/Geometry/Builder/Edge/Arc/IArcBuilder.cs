using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;

namespace Fluent.StruXML.Geometry.Builder.Edge.Arc
{
    /// <summary>
    /// The steps of an arc: centre, radius, start angle, end angle, then the edge connection.
    /// </summary>
    public interface IArcBuilder<out TBuilder> :
        ICenterBuilder<IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>>>,
        IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>>,
        IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>,
        IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>
    {
    }
}
