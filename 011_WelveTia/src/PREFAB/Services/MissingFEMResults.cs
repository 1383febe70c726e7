/*
 * Fills in line results for shell edges whose edge connection carries a fixed marker Guid, using
 * the FEM results already stored on the lines those edges are connected to. AddMissingFEMResults
 * builds plastic shells together with the line supports and passes each marked edge to FixEdge.
 * FixEdge stores the edge's global line and its quaternion axes in fields, then runs
 * AddLoadCombination once per load combination calculated in FEM-Design. AddLoadCombination finds
 * or creates the edge's result, gathers the connected lines' results as line loads, aligns and
 * joins them, and maps them onto the edge's line. AddLineResults then writes negated, summed
 * values piece by piece. The mutable fields are shared state, so AddLoadCombination and
 * AddLineResults depend on FixEdge having set them for the current edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.UnitOfWork;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Services.Builder;
using PREFAB.PlasticOptimization.Services.Builder.Supports;
using WelveTia.ExtensionMethods.Load;
using DimModels = Domain.Models.Dimension;

namespace PREFAB.Services
{
    public class MissingFEMResults
    {
        /// <summary>
        /// Edges whose connection has this Guid are the ones to fill; connected lines that also
        /// carry it are skipped in FixEdge.
        /// </summary>
        private readonly Guid missingEdgeConnectionGuid = new("11111111-1111-1111-1111-111111111111");
        private readonly IUnitOfWork unitOfWork;
        private readonly IPlasticElementsBuilder plasticElementsBuilder;
        private readonly PlasticSupportBuilder plasticSupportBuilder;
        /// <summary>
        /// Per-edge working state, overwritten for every fixed edge; newResult is also replaced for
        /// each load combination.
        /// </summary>
        private Line3D line;
        private Point3D left;
        private Point3D up;
        private Point3D forward;
        private DimModels.FEMResult.IFEMResult newResult;
        private PlasticEdge plasticEdge;

        public MissingFEMResults(IUnitOfWork unitOfWork, IPlasticElementsBuilder plasticElementsBuilder, PlasticSupportBuilder plasticSupportBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.plasticElementsBuilder = plasticElementsBuilder;
            this.plasticSupportBuilder = plasticSupportBuilder;
        }

        public void AddMissingFEMResults(IEnumerable<Guid> shells)
        {
            var lineSupports = plasticSupportBuilder.GetLineSupports();
            var plasticShells = plasticElementsBuilder.GetShells(shells.ToList());
            // Only shells and line supports are supplied; the anchorage, truss and point support
            // lists are empty.
            var plasticElements = new PlasticElements(null, null, plasticShells, new List<PlasticAnchorage>(), new List<PlasticTruss>(), lineSupports, new List<PlasticPointSupport>());

            foreach (var plasticShell in plasticElements.GetShellElements())
            {
                // ToList takes a snapshot of the marked edges before FixEdge runs on them.
                foreach (var edge in plasticShell.GetEdges().Where(x => x.EdgeConnection.Guid == missingEdgeConnectionGuid).ToList())
                {
                    FixEdge(edge);
                }
            }
        }

        private void FixEdge(PlasticEdge edge)
        {
            plasticEdge = edge;
            // An edge with no connected lines has nothing to copy from, and one joined to another
            // marked edge would copy from an edge that also lacks results.
            if (plasticEdge.ConnectedTo.Count == 0 || plasticEdge.ConnectedTo.Any(x => x.EdgeConnection.Guid == missingEdgeConnectionGuid))
            {
                return;
            }

            if (plasticEdge.ConnectedTo.Any(x => x.IsFakeEdge))
            {
                return;
            }

            var shell = plasticEdge.GetShellElement().GetShell();
            // The edge segment is taken from the mark in the shell's local 2D coordinates and
            // moved to global 3D, so its direction can be compared with the connected lines.
            var segment2D = shell.Mark.GetEdge(plasticEdge.EdgeIndex).GetLineSegment();
            var segment3D = shell.TransformLocalToGlobal(segment2D);
            line = segment3D.Get3DLine();
            // These three axes are the directions onto which loads are resolved in AddLineResults,
            // giving the X, Y and Z components.
            left = plasticEdge.GetQuaternion().GetLeftVector();
            up = plasticEdge.GetQuaternion().GetUpVector();
            forward = plasticEdge.GetQuaternion().GetForwardVector();

            foreach (var calculatedLoadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
            {
                AddLoadCombination(calculatedLoadCombination.Guid);
            }
        }

        private void AddLoadCombination(Guid loadCombinationGuid)
        {
            var shell = plasticEdge.GetShellElement();
            // An existing result for this combination, element and edge index is reused, and new
            // line results are appended to it; a new result is created only when none is found.
            newResult = unitOfWork.FEMResultRepository.GetAllFEMResultWithinLoadCombinationElementAndLineIndex(loadCombinationGuid, shell.GetElementGuid(), plasticEdge.EdgeIndex);
            if (newResult == null)
            {
                newResult = new DimModels.FEMResult.FEMResult
                {
                    Guid = Guid.NewGuid(),
                    ElementGuid = plasticEdge.GetElementGuid(),
                    LoadCombinationGuid = loadCombinationGuid,
                    LineIndex = plasticEdge.EdgeIndex,
                    LineResults = new List<ILineResult>()
                };

                unitOfWork.FEMResultRepository.Add(newResult);
            }
            

            List<ILineLoad3D> distributions = new();
            foreach (PlasticLine plasticLine in plasticEdge.ConnectedTo)
            {
                // Only results of the same load combination that lie on the connected line's own
                // edge index are turned into line loads along that line's geometry.
                foreach (DimModels.FEMResult.IFEMResult result in unitOfWork.FEMResultRepository.GetAllFEMResultOnElement(plasticLine.GetElementGuid())
                    .Where(x => x.LoadCombinationGuid == loadCombinationGuid).ToList()
                    .Where(x => x.LineIndex == plasticLine.EdgeIndex))
                {
                    distributions.AddRange(result.ToLineLoads(plasticLine.Get3DLine(), plasticLine.GetQuaternion()));
                }
            }

            foreach (var distribution in distributions)
            {
                // A negative dot product means the load runs more than 90 degrees away from the
                // edge's direction, so it is reversed to make all loads point the same way before
                // joining.
                if (distribution.Get3DLineSegment().GetDirection().DotProduct(line.Direction) < 0)
                {
                    distribution.SwapLineSegmentDirection();
                }
            }

            var joinedDistributions = distributions.JoinGlobal(1e-06);
            var lineSegments = joinedDistributions.Select(x => x.Get3DLineSegment()).ToList();

            // Zip pairs by position, so each 1D segment stays with the distribution it came from;
            // sorting by start, then end, keeps these pairs together and orders them for the sweep
            // in AddLineResults.
            var pairs = line.Get1DLineSegment(lineSegments)
                .Zip(joinedDistributions, (segment, distribution) => new
                {
                    Segment = segment,
                    Distribution = distribution
                })
                .OrderBy(pair => pair.Segment.Point1)
                .ThenBy(pair => pair.Segment.Point2)
                .ToList();
            var sortedLineSegments = pairs.Select(pair => pair.Segment).ToList();
            var sortedDistributions = pairs.Select(pair => pair.Distribution).ToList();
            AddLineResults(sortedLineSegments, sortedDistributions);
        }

        private void AddLineResults(IReadOnlyList<LineSegment1D> sortedLineSegments, IReadOnlyList<ILineLoad3D> sortedDistributions)
        {
            // With no connected loads nothing is written, but a newly created result has already
            // been added to the repository.
            if (sortedLineSegments.Count() == 0)
            {
                return;
            }

            LineSegment1D first = sortedLineSegments.First();
            var splits = first.SplitInSmallSegments(sortedLineSegments).Tolerance(1e-06);
            // j is the lowest index that may still overlap the current or a later piece; it
            // advances only across a leading run of segments that end before the piece. For
            // example, if segment 0 ends at 2 and the piece starts at 3, j becomes 1.
            var j = 0;
            foreach (var split in splits)
            {
                Force additionalForce = new();
                Force additionalMoment = new();
                for (var i = j; i < sortedDistributions.Count; i++)
                {
                    // The segment ends before this piece starts, with a 1e-05 margin, so it adds
                    // nothing here.
                    if (sortedLineSegments[i].Point2 < split.Point1 + 1e-05)
                    {
                        if (i == j)
                        {
                            j = i + 1;
                        }
                        continue;
                    }

                    // Segments are sorted by start, so once one starts after the piece ends, no
                    // later one can overlap it.
                    if (sortedLineSegments[i].Point1 + 1e-05 > split.Point2)
                    {
                        break;
                    }

                    var distribution = sortedDistributions[i];

                    // Only StartValue is read, so each distribution counts as constant over the
                    // piece. Subtracting gives the negated sum of the connected loads along left,
                    // up and forward.
                    if (distribution.LoadType == LoadType.Force)
                    {
                        additionalForce.X -= distribution.GetForceInDirection(left).StartValue;
                        additionalForce.Y -= distribution.GetForceInDirection(up).StartValue;
                        additionalForce.Z -= distribution.GetForceInDirection(forward).StartValue;
                    }
                    else
                    {
                        additionalMoment.X -= distribution.GetForceInDirection(left).StartValue;
                        additionalMoment.Y -= distribution.GetForceInDirection(up).StartValue;
                        additionalMoment.Z -= distribution.GetForceInDirection(forward).StartValue;

                    }
                }
                // Each piece gets three points, at its start, centre and end, all with the same
                // force and moment.
                var start = new DimModels.FEMResult.LineResult
                {
                    Force = additionalForce,
                    Moment = additionalMoment,
                    Placement = split.Point1
                };
                var center = new DimModels.FEMResult.LineResult
                {
                    Force = additionalForce,
                    Moment = additionalMoment,
                    Placement = split.GetCenter()
                };
                var end = new DimModels.FEMResult.LineResult
                {
                    Force = additionalForce,
                    Moment = additionalMoment,
                    Placement = split.Point2
                };

                newResult.LineResults.Add(start);
                newResult.LineResults.Add(center);
                newResult.LineResults.Add(end);
                // Length ends up as the end of the last piece processed.
                newResult.Length = split.Point2;
            }
        }
    }
}
