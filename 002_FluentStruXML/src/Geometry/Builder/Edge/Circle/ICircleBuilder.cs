using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;

namespace Fluent.StruXML.Geometry.Builder.Edge.Circle
{
    /// <summary>
    /// The steps of a circle: centre, radius, then the edge connection.
    /// </summary>
    public interface ICircleBuilder<out TBuilder> :
        ICenterBuilder<IRadiusBuilder<IEdgeConnectionBuilder<TBuilder>>>,
        IRadiusBuilder<IEdgeConnectionBuilder<TBuilder>>
    {
    }
}
