/*
 * Line step that takes the 2D end point and then hands off to the edge-connection step of the same
 * chain.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;

namespace Fluent.StruXML.Geometry.Builder.Edge.Line
{
    public interface IEndPointBuilder<out TBuilder> : IFluentInterface
    {
        IEdgeConnectionBuilder<TBuilder> EndPoint(double x, double y);
    }
}
