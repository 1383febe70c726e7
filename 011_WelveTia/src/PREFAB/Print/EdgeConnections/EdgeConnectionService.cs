/*
 * Counts edge connections by type and orientation for edge connection tables. Orientation comes
 * from the Z component of an edge's direction: below 1E-5 in size is horizontal, within 1E-5 of 1
 * in size is vertical, and the rest are other. GetSortedEdgeConnections counts every repository
 * connection type over all FEM shell elements in global coordinates. It keeps the types with a
 * nonzero total in a list ordered by total. GetEdgeConnectionInfoForElevation counts only the
 * edges of the given elements, then looks each counted type up in that list, filling it first when
 * it is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.Print.Tables.EdgeConnections;

namespace PREFAB.Print.EdgeConnections
{
    public class EdgeConnectionService
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Filled by GetSortedEdgeConnections and used by BuildEdgeConnectionList to look up each
        /// counted connection type.
        /// </summary>
        private List<EdgeConnectionTableInformation> sortedEdgeConnections = new List<EdgeConnectionTableInformation>();

        public EdgeConnectionService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The break leaves only the inner loop, so later shells are still scanned, but the result
        /// stays true once any edge of any shell is an edge connection.
        /// </summary>
        public bool AreThereEdgeConnections(IEnumerable<IElementDefinition<ICoverMark>> shells)
        {
            var areThereEdgeConnections = false;

            foreach (var shell in shells)
            {
                var allEdges = shell.GetAllEdges().ToList();
                for (int j = 0; j < allEdges.Count(); j++)
                {
                    if (allEdges[j].IsEdgeConnection())
                    {
                        areThereEdgeConnections = true;
                        break;
                    }
                }
            }

            return areThereEdgeConnections;
        }

        public List<EdgeConnectionTableInformation> GetEdgeConnectionInfoForElevation(IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            var edgeConnectionCounts = new Dictionary<Guid, EdgeConnectionCounts>();

            foreach (var element in elements)
            {
                var placement = element.Element.GetPlacement2D();

                foreach (var geometry in element.Mark.GetGeometries())
                {
                    // Each mark geometry is offset by the element's 2D placement before its edges
                    // are counted.
                    var placedGeometry = (IGeometry)geometry.DeepCopy().Add(placement);
                    CollectCountsFromGeometry(placedGeometry, element, edgeConnectionCounts);
                }
            }

            return BuildEdgeConnectionList(edgeConnectionCounts);
        }

        /// <summary>
        /// Edges of the outer boundary and of every hole are counted into the same dictionary,
        /// keyed by connection type.
        /// </summary>
        private void CollectCountsFromGeometry(IGeometry geometry, IElementDefinition<IElementMark> element, Dictionary<Guid, EdgeConnectionCounts> edgeConnectionCounts)
        {
            var outerEdges = geometry.OuterGeometry.Edges.ToList();
            GetCounts(outerEdges, element, edgeConnectionCounts);

            foreach (var hole in geometry.Holes)
            {
                var holeEdges = hole.Edges.ToList();
                GetCounts(holeEdges, element, edgeConnectionCounts);
            }
        }

        private List<EdgeConnectionTableInformation> BuildEdgeConnectionList(Dictionary<Guid, EdgeConnectionCounts> edgeConnectionCounts)
        {
            // The list is filled only when it is empty and is not refreshed here, so a later
            // repository change needs an explicit GetSortedEdgeConnections call.
            if (!sortedEdgeConnections.Any())
            {
                if (!GetSortedEdgeConnections().Any())
                {
                    return new List<EdgeConnectionTableInformation>();
                }
            }

            List<EdgeConnectionTableInformation> edgeConnections = new List<EdgeConnectionTableInformation>();
            foreach (var edgeConnectionType in edgeConnectionCounts)
            {
                // First throws when a guid counted here has no entry in sortedEdgeConnections,
                // such as a type whose global count is zero.
                EdgeConnectionTableInformation temp = sortedEdgeConnections.First(x => x.EdgeConnection.Guid == edgeConnectionType.Key);
                temp.Counts = edgeConnectionType.Value;
                edgeConnections.Add(temp);
            }

            return edgeConnections;
        }

        public List<EdgeConnectionTableInformation> GetSortedEdgeConnections()
        {
            // Rebuilt from scratch on each call; CalculateEdgeConnectionCounts queries all FEM
            // shell elements again for every connection type.
            sortedEdgeConnections.Clear();
            var edgeConnections = unitOfWork.EdgeConnectionRepository.GetAll();

            foreach (var edgeConnection in edgeConnections)
            {
                var edgeConnectionCounts = CalculateEdgeConnectionCounts(edgeConnection.Guid);
                edgeConnectionCounts.EdgeConnection = edgeConnection;
                // Types with no edges at all are left out, so only used connection types reach the
                // tables.
                if (edgeConnectionCounts.Counts.Horizontal + edgeConnectionCounts.Counts.Vertical + edgeConnectionCounts.Counts.Other != 0)
                {
                    sortedEdgeConnections.Add(edgeConnectionCounts);
                }
            }

            // Highest total first; OrderByDescending is stable, so tied types keep repository
            // order.
            sortedEdgeConnections = sortedEdgeConnections.OrderByDescending(x => x.Counts.Horizontal + x.Counts.Vertical + x.Counts.Other).ToList();
            return sortedEdgeConnections;
        }

        public EdgeConnectionTableInformation CalculateEdgeConnectionCounts(Guid edgeConnectionGuid)
        {
            var edgeConnectionCounts = new EdgeConnectionTableInformation();
            edgeConnectionCounts.Counts.Horizontal = 0;
            edgeConnectionCounts.Counts.Vertical = 0;
            edgeConnectionCounts.Counts.Other = 0;

            // Edges of this type on every FEM shell element are transformed to global coordinates,
            // so their Z direction measures global verticality.
            var lineSegments = IoC.Get<IElementJoinedMarkService>().GetFEMShellElements().SelectMany(
                elementDefinition => elementDefinition.Mark.GetAllEdges().Where(
                    edge => edge.EdgeConnectionType == edgeConnectionGuid).Select(
                    edge => elementDefinition.TransformLocalToGlobal(edge.GetLineSegment())));

            edgeConnectionCounts = AddLineSegmentCounts(edgeConnectionCounts, lineSegments);

            return edgeConnectionCounts;
        }

        private EdgeConnectionTableInformation AddLineSegmentCounts(EdgeConnectionTableInformation edgeConnectionTableInformation, IEnumerable<LineSegment3D> lineSegments)
        {
            foreach (var lineSegment in lineSegments)
            {
                var direction = lineSegment.GetDirection();
                var dimensionConstant = direction.Z;
                edgeConnectionTableInformation.Counts = AddCount(dimensionConstant, edgeConnectionTableInformation.Counts);
            }

            return edgeConnectionTableInformation;
        }

        /// <summary>
        /// Example: Z = 0 counts as horizontal, Z = -1 as vertical, and Z = 0.5 as other.
        /// </summary>
        private EdgeConnectionCounts AddCount(double direction, EdgeConnectionCounts counts)
        {
            if (Math.Abs(direction) < 1E-5)
            {
                counts.Horizontal++;
            }
            else if (1- Math.Abs(direction) < 1E-5)
            {
                counts.Vertical++;
            }
            else
            {
                counts.Other++;
            }
            return counts;
        }

        private void GetCounts(List<IEdge> edges, IElementDefinition<IElementMark> element, Dictionary<Guid, EdgeConnectionCounts> edgeConnectionCounts)
        {
            for (int i = 0; i < edges.Count(); i++)
            {
                if (edges[i].IsEdgeConnection())
                {
                    // The direction comes from the edge's 3D segment built with the element. The
                    // first edge of a type creates its entry, and later edges add to it.
                    var direction = edges[i].GetLineSegment3D(element).GetDirection().Z;
                    if (edgeConnectionCounts.ContainsKey(edges[i].EdgeConnectionType))
                    {
                        edgeConnectionCounts[edges[i].EdgeConnectionType] = AddCount(direction, edgeConnectionCounts[edges[i].EdgeConnectionType]);
                    }
                    else
                    {
                        var counts = AddCount(direction, new EdgeConnectionCounts());
                        edgeConnectionCounts.Add(edges[i].EdgeConnectionType, counts);
                    }
                }
            }
        }
    }
}
