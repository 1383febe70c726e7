/*
 * Ends a line or arc edge: attach an edge-connection Guid and configure it, or return directly to
 * the contour.
 */
using System;
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    public interface IEdgeConnectionBuilder<out TBuilder> : IFluentInterface
    {
        IEndPointBehavior<TBuilder> EdgeConnectionGuid(Guid edgeConnectionGuid);

        IContourBuilder<TBuilder> BuildEdge();
    }
}
