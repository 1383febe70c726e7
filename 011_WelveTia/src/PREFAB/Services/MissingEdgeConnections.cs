/*
 * Finds line edges of FEM shell elements that have no edge connection but lie along a connected
 * edge of a neighbouring shell or along a line support, and gives them one shared rigid edge
 * connection. AddMissingEdgeConnections drives everything: it loads shells and line support
 * segments into fields, builds per-shell maps of connected and unconnected line edges, then tests
 * each candidate edge against bounding-box neighbours. Each marked edge gets a new FEM id, and the
 * shell's FEM results are renumbered from that edge's line index. Finally the connection record is
 * created if absent and missing FEM results are added for all shells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PREFAB.Services
{
    public class MissingEdgeConnections
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly MissingFEMResults missingFEMResults;

        /// <summary>
        /// Fixed id shared by every edge marked here and by the repository record, so repeated runs
        /// find the same record instead of adding another.
        /// </summary>
        private readonly Guid missingEdgeConnectionGuid = new Guid("11111111-1111-1111-1111-111111111111");

        /// <summary>
        /// Keyed by element guid with an entry, possibly empty, for every shell, so lookups by any
        /// neighbour guid from the shell list always succeed.
        /// </summary>
        private Dictionary<Guid, List<Edge3D<ICoverMark>>> edgesWithEdgeConnections;
        private List<LineSegment3D> lineSupportLineSegments;
        private List<IElementDefinition<ICoverMark>> shells;

        public MissingEdgeConnections(
            IUnitOfWork unitOfWork,
            IElementJoinedMarkService elementJoinedMarkService,
            MissingFEMResults missingFEMResults)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.missingFEMResults = missingFEMResults;
        }

        public void AddMissingEdgeConnections()
        {
            this.shells = this.elementJoinedMarkService.GetFEMShellElements().ToList();
            this.lineSupportLineSegments = this.unitOfWork.LineSupportRepository
                .GetAll().Select(x => x.Get3DLineSegment())
                .ToList();
            // Both maps are built once before any edge is changed, so an edge marked earlier in
            // the loop still counts as unconnected when later shells are checked.
            Dictionary<Guid, List<Edge3D<ICoverMark>>> edgesWithoutEdgeConnections =
                this.GetEdgesWithoutEdgeConnections(this.shells);
            this.edgesWithEdgeConnections = this.GetEdgesWithEdgeConnections(this.shells);
            // Cover and Unknown marks are skipped as candidates, but they still act as neighbours
            // through the maps.
            foreach (IElementDefinition<ICoverMark> shell in this.shells
                         .Where(x => x.Mark.Type != ElementType.Cover && !(x.Mark.Type == ElementType.Unknown)))
            {
                // Despite its name, this holds the shell's line edges that have no edge connection
                // yet; these are the candidates.
                List<IEdge> edgesWithEdgeConnection = shell.Mark.GetAllEdgesWithoutEdgeConnection()
                    .Where(x => x.EdgeType == EdgeType.Line).ToList();
                if (!edgesWithEdgeConnection.Any())
                {
                    continue;
                }

                // Neighbours are found by bounding-box overlap only, a cheap prefilter; the
                // per-edge segment tests below decide actual contact.
                List<Guid> intersectingShellGuids = this.shells.Where(x =>
                    x.Element.Guid != shell.Element.Guid && x.GetBoundingBox3D().IsIntersecting(shell))
                    .Select(x => x.Element.Guid).ToList();
                List<Edge3D<ICoverMark>> intersectingShellEdges = intersectingShellGuids.SelectMany(elementGuid =>
                        this.edgesWithEdgeConnections[elementGuid])
                    .ToList();
                List<Edge3D<ICoverMark>> intersectingShellEdgesWithout = intersectingShellGuids.SelectMany(elementGuid =>
                        edgesWithoutEdgeConnections[elementGuid])
                    .ToList();
                List<IFEMResult> shellResults = this.unitOfWork.FEMResultRepository
                    .GetAllFEMResultOnElement(shell.Element.Guid).ToList();

                foreach (IEdge edge in edgesWithEdgeConnection)
                {
                    Edge3D<ICoverMark> edge3D = edge.ToEdge3D(shell);

                    // If the edge overlaps an unconnected edge of a neighbour, it is left alone.
                    // Overlap requires more than one returned intersection, so a count of one is
                    // not enough.
                    if (intersectingShellEdgesWithout.Where(other =>
                            1 < edge3D.Get3DLineSegment()
                                .ParallelIntersections(other)
                                .ToleranceDefault()
                                .Count()).ToList().Count != 0)
                    {
                        continue;
                    }

                    // The edge is marked only if it overlaps a connected neighbour edge or a line
                    // support; otherwise it stays unconnected.
                    if (!this.AnyIntersectingEdgeConnection(edge3D, intersectingShellEdges) &&
                        !this.AnyIntersectingLineSupports(edge3D))
                    {
                        continue;
                    }

                    edge.EdgeConnectionType = this.missingEdgeConnectionGuid;
                    edge.FEMGuid = Guid.NewGuid();

                    // The index is read after the connection type is set, so it reflects the
                    // edge's new place among edge-connection lines.
                    int index = shell.Mark.GetEdgeConnectionLineIndex(edge);
                    this.FixResults(shellResults, index);
                }
            }

            // Created even when no edge was marked, and only once, because the check runs after
            // the loop.
            if (this.unitOfWork.EdgeConnectionRepository.Get(this.missingEdgeConnectionGuid) == null)
            {
                this.unitOfWork.EdgeConnectionRepository.Add(
                    new EdgeConnection
                    {
                        Guid = this.missingEdgeConnectionGuid,
                        Name = "Missing Edge Connection",
                        Stiffnesses = new Stiffnesses(StiffnessPredefined.Rigid)
                    });
            }

            // Runs for every shell, changed or not, after the result line indices have been
            // shifted.
            this.missingFEMResults.AddMissingFEMResults(this.shells.Select(x => x.Element.Guid));
        }

        /// <summary>
        /// True when any neighbour's connected edge yields more than one parallel intersection with
        /// this edge.
        /// </summary>
        private bool AnyIntersectingEdgeConnection(ILineSegment3DExtension edge3D,
            IEnumerable<Edge3D<ICoverMark>> intersectingShellEdges)
        {
            return intersectingShellEdges.Where(other =>
                1 < edge3D.Get3DLineSegment()
                    .ParallelIntersections(other)
                    .ToleranceDefault()
                    .Count()).ToList().Count >= 1;
        }

        /// <summary>
        /// Same overlap test as above, against line support segments loaded into the field at the
        /// start of the public method.
        /// </summary>
        private bool AnyIntersectingLineSupports(ILineSegment3DExtension edge3D)
        {
            LineSegment3D lineSegment = edge3D.Get3DLineSegment();
            return this.lineSupportLineSegments
                .Where(lineSegment3D => 1 < lineSegment.ParallelIntersections(lineSegment3D)
                    .ToleranceDefault().Count()).ToList().Count >= 1;
        }

        /// <summary>
        /// Shifts each result at or after the index up by one so the slot at the index is freed:
        /// for index 3, line indices 2, 3 and 5 become 2, 4 and 6. Results are changed in place.
        /// </summary>
        private void FixResults(IEnumerable<IFEMResult> results, int index)
        {
            foreach (IFEMResult result in results.Where(x => index <= x.LineIndex))
            {
                result.LineIndex++;
            }
        }

        /// <summary>
        /// Returns, per shell guid, its line edges that already carry an edge connection, converted
        /// to 3D with that shell.
        /// </summary>
        private Dictionary<Guid, List<Edge3D<ICoverMark>>> GetEdgesWithEdgeConnections(
            List<IElementDefinition<ICoverMark>> shells)
        {
            Dictionary<Guid, List<Edge3D<ICoverMark>>> elementWithEdgesLists = new Dictionary<Guid, List<Edge3D<ICoverMark>>>();
            foreach (IElementDefinition<ICoverMark> shell in shells)
            {
                List<Edge3D<ICoverMark>> edges = new List<Edge3D<ICoverMark>>();
                foreach (IEdge edge in shell.Mark.GetAllEdgesWithEdgeConnection()
                             .Where(x => x.EdgeType == EdgeType.Line))
                {
                    Edge3D<ICoverMark> edge3D = edge.ToEdge3D(shell);
                    edges.Add(edge3D);
                }

                // Dictionary.Add throws if two shells share an element guid.
                elementWithEdgesLists.Add(shell.Element.Guid, edges);
            }

            return elementWithEdgesLists;
        }

        /// <summary>
        /// Mirror of the method above, collecting line edges without an edge connection; the same
        /// duplicate-guid rule applies.
        /// </summary>
        private Dictionary<Guid, List<Edge3D<ICoverMark>>> GetEdgesWithoutEdgeConnections(
            List<IElementDefinition<ICoverMark>> shells)
        {
            Dictionary<Guid, List<Edge3D<ICoverMark>>> elementWithEdgesLists = new Dictionary<Guid, List<Edge3D<ICoverMark>>>();
            foreach (IElementDefinition<ICoverMark> shell in shells)
            {
                List<Edge3D<ICoverMark>> edges = new List<Edge3D<ICoverMark>>();
                foreach (IEdge edge in shell.Mark.GetAllEdgesWithoutEdgeConnection()
                             .Where(x => x.EdgeType == EdgeType.Line))
                {
                    Edge3D<ICoverMark> edge3D = edge.ToEdge3D(shell);
                    edges.Add(edge3D);
                }

                elementWithEdgesLists.Add(shell.Element.Guid, edges);
            }

            return elementWithEdgesLists;
        }
    }
}
