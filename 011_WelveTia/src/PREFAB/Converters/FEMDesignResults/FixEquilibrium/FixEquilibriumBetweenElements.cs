/*
 * Fills in and rebalances edge-connection force results between FEM shell elements and line
 * supports, and writes the new results to the unit of work's repositories. Fix is the only entry
 * point and stops early when there are no FEM results or the solution is None. Otherwise it fills
 * results for edges with a particular connection type from neighbouring elements. If the elements
 * lie on more than one plane, it then corrects equilibrium per plane, per element and per load
 * combination. Last, it replaces the results of connected line supports with results split into
 * segments. The elements and connectedLineSupports fields are set inside Fix, so the private
 * methods only work when called from there in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Support;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Services.Builder;
using PREFAB.PlasticOptimization.Services.Builder.Supports;
using PREFAB.Services.Reactions;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
using WelveTia.Services.Element.Validation;

namespace PREFAB.Converters.FEMDesignResults.FixEquilibrium
{
    public class FixEquilibriumBetweenElements
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        private readonly LineSupportService lineSupportService;
        private readonly PlasticSupportBuilder plasticSupportBuilder;

        /// <summary>
        /// Filled at the start of Fix and read by AddResultsToMissingEdgeConnections and
        /// EqualEdgeConnectionToReaction, so both must run after it is assigned.
        /// </summary>
        private List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> elements;
        /// <summary>
        /// Set in Fix from the plastic model before EqualEdgeConnectionToReaction reads it to pick
        /// supports joined to real edges.
        /// </summary>
        private IList<PlasticLineSupport> connectedLineSupports;

        public FixEquilibriumBetweenElements(IUnitOfWork unitOfWork,
                                             IElementJoinedMarkService elementJoinedMarkService,
                                             EdgeConnectionResultSelector edgeConnectionResultSelector,
                                             LineSupportService lineSupportService,
                                             PlasticSupportBuilder plasticSupportBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            this.lineSupportService = lineSupportService;
            this.plasticSupportBuilder = plasticSupportBuilder;
        }

        public void Fix()
        {
            // Both guards must pass before anything is read or written; otherwise Fix returns with
            // every repository untouched.
            bool isFEMResultEmpty = !unitOfWork.FEMResultRepository.GetAll().Any();
            if (isFEMResultEmpty || unitOfWork.OtherProjectInformationRepository.GetSolutionEnum() == Domain.DataTransferObject.Enums.SolutionEnum.None)
            {
                return;
            }

            // Materialized once so each later step works over the same list of shell elements.
            elements = elementJoinedMarkService.GetFEMShellElements().ToList();

            // Runs before the element loads are selected below, so the DimensionResults it adds
            // are already in DimensionResultRepository when that selection happens.
            AddResultsToMissingEdgeConnections();


            // Keyed by element Guid; ToDictionary throws if two shell elements share a Guid.
            var shellGuids = elementJoinedMarkService.GetFEMShellElements().ToDictionary(element => element.Element.Guid, 
                                                                                         element => element);

            List<PlasticLineSupport> lineSupports = plasticSupportBuilder.GetLineSupports();
            IList<PlasticShellElement> shells = IoC.Get<IPlasticElementsBuilder>().GetShells(shellGuids.Keys);

            // Only shells and line supports are given to the plastic model; the other collections
            // are empty or null because only GetLineSupports is read from it.
            var plasticElements = new PlasticElements(null,
                                                      null,
                                                      shells,
                                                      new List<PlasticAnchorage>(),
                                                      new List<PlasticTruss>(),
                                                      lineSupports, 
                                                      new List<PlasticPointSupport>());
            connectedLineSupports = plasticElements.GetLineSupports();

            // Sorting by the absolute Z of the normal handles planes with horizontal normals
            // first, e.g. a plane with normal (1,0,0) scores 0 and one with normal (0,0,1) scores
            // 1.
            List<Plane> planes = elements.GetUniquePlanes().OrderBy(x => Math.Abs(x.NormalVector3D.Z)).ToList();

            IList<DimensionResult3D> elementLoads = edgeConnectionResultSelector.GetElementsLoads(elements);

            var edgeConnectionIntersectionValidation = new EdgeConnectionIntersectionValidation(elementLoads);
            // Multiple intersecting edge connections are logged and shown to the user, but
            // processing still continues.
            if (edgeConnectionIntersectionValidation.GetMultipleIntersectingEdgeConnections().Any())
            {
                edgeConnectionIntersectionValidation.LogEdgeConnectionErrors();
                edgeConnectionIntersectionValidation.WindowErrorMessage();
            }
            
            lineSupportService.Get();

            // With a single plane the per-element correction is skipped, but
            // EqualEdgeConnectionToReaction below still runs.
            if (1 < planes.Count())
            {
                foreach (Plane plane in planes)
                {
                    List<DimensionResult3D> loadsOnPlane = elementLoads.GetOnPlane(plane).ToList();
                    // Elements are handled in descending order of their largest absolute edge
                    // normal force, and every element on the plane is built over the same
                    // loadsOnPlane list.
                    foreach (var element in elements.GetOnPlane(plane, 7).Select(element => new ElementResult3D(element, loadsOnPlane)).OrderByDescending(element => element.GetMaximumAbsoluteEdgeNormalForceResultant()))
                    {
                        // The load combination list is fetched again for each element, and each
                        // combination is corrected separately.
                        foreach (ILoadCombination loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
                        {
                            FixEquilibriumInLoadCombination(element, loadsOnPlane, loadCombination.Guid);
                        }
                    }
                }
            }
            EqualEdgeConnectionToReaction();
        }

        /// <summary>
        /// Narrows the loads to those whose bounding box intersects the element, then asks each of
        /// the element's edge results to balance against them for one load combination.
        /// </summary>
        private static void FixEquilibriumInLoadCombination(ElementResult3D element, IEnumerable<DimensionResult3D> loads, Guid loadCombinationGuid)
        {
            List<DimensionResult3D> intersectingLoad3D = loads.GetIntersectingBox3D(element.GetElement()).ToList();
            foreach (var edgeResult3D in element.GetEdgeResults())
            {
                edgeResult3D.FixEquilibriumBetweenElements(intersectingLoad3D, loadCombinationGuid);
            }
        }

        /// <summary>
        /// For each element, collects the loads of overlapping neighbour elements plus nearby line
        /// supports, and from them derives results for its edges of the marked connection type.
        /// </summary>
        private void AddResultsToMissingEdgeConnections()
        {
            // Fixed Guid compared with each edge's EdgeConnectionType to choose which edges get
            // results here.
            var missingEdgeConnections = new Guid("11111111-1111-1111-1111-111111111111");

            // Indexed by element Guid; the lookups below throw KeyNotFoundException if an element
            // has no entry.
            Dictionary<Guid, IEnumerable<DimensionResult3D>> elementResults = edgeConnectionResultSelector.GetElementsLoadsDictionary(elements);

            // Every line support in the repository is wrapped as a DimensionResult3D so supports
            // can act as neighbouring edges.
            var elementEdges = unitOfWork.LineSupportRepository.GetAll().Select(x => new DimensionResult3D(unitOfWork, x)).ToList();

            foreach (var elementDefinition in elements)
            {
                // Neighbours are the other elements whose bounding box intersects this element;
                // the element itself is excluded by Guid.
                var elementGuids = elements.Where(shell => shell.Element.Guid != elementDefinition.Element.Guid && shell.GetBoundingBox3D().IsIntersecting(elementDefinition)).Select(x => x.Element.Guid).ToList();

                List<DimensionResult3D> missingElementEdges = elementEdges.Where(x => x.GetBoundingBox3D().IsIntersecting(elementDefinition)).ToList();
                List<DimensionResult3D> elementLoads = elementGuids.SelectMany(x => elementResults[x]).ToList();

                // The pool passed to MissingEdgeResults holds both the neighbours' edge loads and
                // the line supports touching this element.
                elementLoads.AddRange(missingElementEdges);

                foreach (var edge in elementDefinition.Mark.GetAllEdges().Where(x => x.EdgeConnectionType == missingEdgeConnections))
                {
                    // First throws if none of the element's own results has an edge equal to this
                    // edge.
                    var forceResults = elementResults[elementDefinition.Element.Guid].First(x => x.GetEdge().Equals(edge)).MissingEdgeResults(elementLoads);

                    // One new DimensionResult is added per load combination returned, tied to the
                    // edge through its line index.
                    foreach (var loadCombinationGuid in forceResults.Keys)
                    {
                        var dimensionResult = new DimensionResult
                                              {
                                                  ElementGuid = elementDefinition.Element.Guid,
                                                  Length = edge.GetLength(),
                                                  LineIndex = elementDefinition.Mark.GetEdgeConnectionLineIndex(edge),
                                                  LoadCombinationGuid = loadCombinationGuid,
                                                  ForceDistribution = forceResults[loadCombinationGuid]
                                              };

                        unitOfWork.DimensionResultRepository.Add(dimensionResult);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the stored results of line supports joined to real edges, splits each shared
        /// line at the supports' end points and gives each segment its own support and results per
        /// load combination. Each segment's force distributions are then recomputed from the loads
        /// of intersecting shells.
        /// </summary>
        private void EqualEdgeConnectionToReaction()
        {
            // Rebuilt here so it reflects the results added and corrected earlier in Fix.
            Dictionary<Guid, IEnumerable<DimensionResult3D>> elementResults = edgeConnectionResultSelector.GetElementsLoadsDictionary(elements);

            var loadCombinationGuids = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Select(x => x.Guid).ToList();

            // A support counts as connected when at least one of its connected edges is not a fake
            // edge.
            IEnumerable<Guid> connectedLineSupportGuids = connectedLineSupports.Where(lineSupport => lineSupport.ConnectedTo.Any(x => !x.IsFakeEdge)).Select(x => x.LineSupport.Guid);
            var connectedLineSupportsFromRepository = unitOfWork.LineSupportRepository.Get(connectedLineSupportGuids).ToList();
            var result = new List<IDimensionResult>();
            foreach (var lineSupport in connectedLineSupportsFromRepository)
            {
                result.AddRange(unitOfWork.DimensionResultRepository.GetDimensionResults(lineSupport.Guid));
            }
            // Old results are removed before new segment results are added.
            unitOfWork.DimensionResultRepository.RemoveRange(result);

            foreach (var line in connectedLineSupportsFromRepository.GetUniqueLines())
            {
                // Groups the connected supports lying on the same infinite line within the default
                // tolerance.
                var lineSupportsOnLineSegment = connectedLineSupportsFromRepository.Where(x => x.Get3DLine().Equals(line).ToleranceDefault()).ToList();
                List<Point3D> startEndPointCoordinates = lineSupportsOnLineSegment.SelectMany(x => x.Get3DLineSegment().GetEndPoints()).ToList();
                // End points become ordered positions along the line; if they give 0, 2, 4, 6, the
                // loop below makes segments 0–2, 2–4 and 4–6.
                List<double> startEndScalars = line.GetOrdered1DScalars(startEndPointCoordinates);

                for (int scalarIndex = 0; scalarIndex < startEndScalars.Count - 1; scalarIndex++)
                {
                    var scalarLineSegment = LineSegment1D.NewLineSegment().Point1(startEndScalars[scalarIndex]).Point2(startEndScalars[scalarIndex + 1]);
                    LineSegment3D newLinSegment = scalarLineSegment.ProjectScalarsOnLine(line);
                    // Keeps only supports whose parallel intersection list with this segment has
                    // more than one entry.
                    var lineSupportsFiltered = lineSupportsOnLineSegment.Where(x => 1 < x.GetParallelIntersections(newLinSegment, 6).Count).ToList();

                    // A segment that no support covers is skipped, so gaps between supports get no
                    // results.
                    if (lineSupportsFiltered.Count == 0)
                    {
                        continue;
                    }

                    // Returns the one covering support or a new combined support for this segment.
                    ILineSupport newLineSupport = Get(lineSupportsFiltered, newLinSegment);

                    foreach (var loadCombinationGuid in loadCombinationGuids)
                    {
                        // Results start without a ForceDistribution, which is filled below when
                        // MissingEdgeResults finds any.
                        var dimensionResult = new DimensionResult
                                              {
                                                  ElementGuid = newLineSupport.Guid,
                                                  Length = newLinSegment.GetLength(),
                                                  LineIndex = 0,
                                                  LoadCombinationGuid = loadCombinationGuid,
                                              };

                        unitOfWork.DimensionResultRepository.Add(dimensionResult);
                    }

                    Dictionary<Guid, IDimensionResult> resultFromReaction = unitOfWork.DimensionResultRepository.GetDimensionResults(newLineSupport.Guid).ToDictionary(x => x.LoadCombinationGuid, x => x);

                    // Loads come from every shell whose bounding box intersects the segment's
                    // support.
                    List<DimensionResult3D> elementLoads = elements.Where(shell => shell.GetBoundingBox3D().IsIntersecting(newLineSupport)).Select(x => x.Element.Guid).ToList()
                                                                   .SelectMany(x => elementResults[x]).ToList();

                    Dictionary<Guid, ForceDistribution> missingEdgeResults = new DimensionResult3D(unitOfWork, newLineSupport).MissingEdgeResults(elementLoads);
                    // When any result exists, every load combination is looked up in both
                    // dictionaries and the computed distribution is written onto the stored
                    // result.
                    if (1 <= missingEdgeResults.Count)
                    {
                        foreach (var loadCombinationGuid in loadCombinationGuids)
                        {
                            resultFromReaction[loadCombinationGuid].ForceDistribution = missingEdgeResults[loadCombinationGuid];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A single support is reused as is; several are replaced by one new support over the
        /// segment, named after all of them, with the fixed fake edge type and a deep copy of the
        /// first one's rotation, and added to the repository.
        /// </summary>
        private ILineSupport Get(List<ILineSupport> lineSupportsOnLineSegment, LineSegment3D lineSegment3D)
        {
            if (lineSupportsOnLineSegment.Count == 1)
            {
                return lineSupportsOnLineSegment.First();
            }

            var fakeEdge = Guid.Parse("21111111-1111-1111-1111-111111111111");
            
            var fakeName = string.Join(", ", lineSupportsOnLineSegment.Select(x => x.Name).ToArray());

            var fakeEdgeLineSupport = new LineSupport
                                      {
                                          Guid = Guid.NewGuid(),
                                          Name = fakeName,
                                          EdgeType = fakeEdge,
                                          Start = lineSegment3D.Point1,
                                          End = lineSegment3D.Point2,
                                          Rotation = lineSupportsOnLineSegment.First().Rotation.DeepCopy(),
                                      };

            unitOfWork.LineSupportRepository.Add(fakeEdgeLineSupport);
            return fakeEdgeLineSupport;
        }
    }
}
