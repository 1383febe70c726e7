// The optional edge-connection step after each line, arc or circle.
using System;
using Fluent.StruXML.Geometry.Builder.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    /// <summary>
    /// Sets the library edge connection of the edge just added and its joined end points, then
    /// returns to the contour.
    /// </summary>
    public class EdgeConnectionBuilder<TBuilder> : IEdgeConnectionBuilder<TBuilder>, IEndPointBehavior<TBuilder>
    {
        private readonly IContourBuilder<TBuilder> contourBuilder;
        private readonly Geometry.Contour.Edge edge;

        public EdgeConnectionBuilder(IContourBuilder<TBuilder> contourBuilder, Geometry.Contour.Edge edge)
        {
            this.contourBuilder = contourBuilder;
            this.edge = edge;
        }

        public IEndPointBehavior<TBuilder> EdgeConnectionGuid(Guid edgeConnectionGuid)
        {
            edge.EdgeConnectionType = edgeConnectionGuid;
            return this;
        }

        public IContourBuilder<TBuilder> BuildEdge()
        {
            return contourBuilder;
        }

        public IEndPointBehavior<TBuilder> IsStartPointJoined(bool isStartPointJoined)
        {
            edge.IsStartPointJoined = isStartPointJoined;
            return this;
        }

        public IEndPointBehavior<TBuilder> IsEndPointJoined(bool isEndPointJoined)
        {
            edge.IsEndPointJoined = isEndPointJoined;
            return this;
        }

        public IContourBuilder<TBuilder> BuildEdgeConnection()
        {
            return contourBuilder;
        }
    }
}
