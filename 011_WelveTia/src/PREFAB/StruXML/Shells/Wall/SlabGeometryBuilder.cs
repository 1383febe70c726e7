/*
 * Decides which geometry a slab is exported with, based on two checks from
 * IAddEdgeConnectionsStruXMLExport. Callers set the free-edge connection GUID and the supported
 * line segments first, then call Build, and can read AnyFreeEdge afterwards. There are three
 * outcomes. If connections are wanted and the slab should not be free, the mark's own geometry is
 * returned. If no connections are wanted, a copy is returned with its edge connections cleared.
 * Otherwise a copy is returned in which every edge that overlaps no supported segment gets the
 * free-edge GUID.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using PREFAB.StruXML.ExportFormat;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.StruXML.Shells.Wall
{
    public class SlabGeometryBuilder
    {
        private readonly IAddEdgeConnectionsStruXMLExport addEdgeConnectionsStruXMLExport;
        /// <summary>
        /// Build sets this when it gives an edge the free connection. Only SetFreeEdgeGuid clears
        /// it, so it adds up over several Build calls.
        /// </summary>
        private bool anyFreeEdge;
        /// <summary>
        /// A random GUID is used until SetFreeEdgeGuid replaces it.
        /// </summary>
        private Guid freeEdge = Guid.NewGuid();
        /// <summary>
        /// These are global-coordinate segments. An edge that overlaps any of them keeps its own
        /// connection type.
        /// </summary>
        private List<LineSegment3D> supportedLineSegments = new List<LineSegment3D>();

        public SlabGeometryBuilder(IAddEdgeConnectionsStruXMLExport addEdgeConnectionsStruXMLExport)
        {
            this.addEdgeConnectionsStruXMLExport = addEdgeConnectionsStruXMLExport;
        }

        public SlabGeometryBuilder SetFreeEdgeGuid(Guid guid)
        {
            // Clearing the flag here means AnyFreeEdge reports only on Build calls made after this
            // GUID was set.
            anyFreeEdge = false;
            freeEdge = guid;
            return this;
        }

        public SlabGeometryBuilder SetSupportedLineSegments(IEnumerable<LineSegment3D> lineSegments)
        {
            // Null counts as no supported segments, so later every edge is treated as unsupported
            // and becomes free.
            if (lineSegments == null)
            {
                supportedLineSegments = new List<LineSegment3D>();
                return this;
            }

            supportedLineSegments = lineSegments.ToList();
            return this;
        }

        public bool AnyFreeEdge => anyFreeEdge;

        public IGeometry Build(IElementDefinition<ICoverMark> slab)
        {
            var shouldHaveConnections = addEdgeConnectionsStruXMLExport.ShouldAddEdgeConnection(slab);
            var shouldBeFree = addEdgeConnectionsStruXMLExport.ShouldBeFree(slab);

            // The mark's stored geometry instance is returned without a copy, so callers must not
            // modify it.
            if (shouldHaveConnections && !shouldBeFree)
            {
                return slab.Mark.Geometry;
            }

            // The deep copy lets the edge edits below change the exported geometry without
            // touching the mark's stored geometry.
            var geometry = slab.Mark.Geometry.DeepCopy();

            if (!shouldHaveConnections)
            {
                // Only edges that already carry a connection are reset to Guid.Empty. Other edges
                // are left as they are.
                var connections = geometry.GetAllEdges().Where(x => x.IsEdgeConnection());
                foreach (var connection in connections)
                {
                    connection.EdgeConnectionType = Guid.Empty;
                }
            }
            else
            {
                // This branch runs only when connections are wanted and the slab should also be
                // free.
                foreach (var edge in geometry.GetAllEdges())
                {
                    if (IsEdgeSupportedByLineSegment(edge, slab.Element.Quaternion, slab.Element.Placement))
                    {
                        // A supported edge keeps its existing connection type. Both of its
                        // endpoints are still marked joined, the same as for free edges.
                        edge.IsStartPointJoined = true;
                        edge.IsEndPointJoined = true;
                        continue;
                    }

                    edge.EdgeConnectionType = freeEdge;
                    edge.IsStartPointJoined = true;
                    edge.IsEndPointJoined = true;
                    anyFreeEdge = true;
                }
            }

            return geometry;
        }

        private bool IsEdgeSupportedByLineSegment(IEdge edge, Quaternion quaternion, Point3D placement)
        {
            // With no supported segments, every edge is unsupported.
            if (!supportedLineSegments.Any())
            {
                return false;
            }

            // The edge is moved into global coordinates with the element's rotation and placement,
            // so it can be compared with the global supported segments.
            var lineSegment = edge.GetLineSegment3D(quaternion, placement);
            if (lineSegment == null)
            {
                return false;
            }

            // The edge counts as supported if it overlaps any of the segments within the default
            // tolerance.
            return lineSegment.IsOverlapping(supportedLineSegments).ToleranceDefault();
        }
    }
}
