/*
 * Joint flags for an edge connection. Both setters return this step, so they can be called in any
 * order until BuildEdgeConnection returns to the contour.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    public interface IEndPointBehavior<out TBuilder> : IFluentInterface
    {
        IEndPointBehavior<TBuilder> IsStartPointJoined(bool isStartPointJoined);

        IEndPointBehavior<TBuilder> IsEndPointJoined(bool isEndPointJoined);

        IContourBuilder<TBuilder> BuildEdgeConnection();
    }
}
