/*
 * Collects, for each requested shell element, the line loads that act along its edges, coming from
 * neighbouring shells and from line supports, and returns them grouped by element guid. Each call
 * to Multiple first rebuilds the shared state: a guid map of FEM shells, the plastic shell
 * elements with their edge connections, and the result lines of each shell. It then walks every
 * edge of each requested element, trims the overlapping results to that edge, and mirrors loads
 * across fake edges. Finally it snaps the loads onto the connected line and stores them in
 * elementsLoads. Single only wraps Multiple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.Services.Selector.Common;
using Domain.UnitOfWork;
using MoreLinq;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Services.Builder;
using PREFAB.PlasticOptimization.Services.Builder.Supports;
using PREFAB.Services.LineResults.Optimization;
using PREFAB.Services.Reactions;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
using WelveTia.ExtensionMethods.Load;
using CommonExtensions = Common.ExtensionMethods.ExtensionMethods;

namespace PREFAB.Services.LineResults
{
    public class GetLoadsOnEdgeConnections :
        IGuidSelector<Dictionary<Guid, List<ILineLoad3D>>>,
        IFluentInterface
    {
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        private readonly ResultsAdjacentEdges resultsAdjacentEdges;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly PlasticSupportBuilder plasticSupportBuilder;
        /// <summary>
        /// The same dictionary instance is returned by every call and is cleared at the start of
        /// the next one, so callers keeping a previous result will see it change. Only guids added
        /// as keys in Multiple ever receive loads.
        /// </summary>
        private readonly Dictionary<Guid, List<ILineLoad3D>> elementsLoads = new Dictionary<Guid, List<ILineLoad3D>>();

        /// <summary>
        /// These three fields are assigned in Multiple and read by the private methods, so those
        /// methods depend on Multiple having run first.
        /// </summary>
        private Dictionary<Guid, IEnumerable<DimensionResult3D>> allResults;
        private Dictionary<Guid, IElementDefinition<ICoverMark>> allFemShells;
        private Dictionary<Guid, PlasticShellElement> connectedElements; 
        public GetLoadsOnEdgeConnections(EdgeConnectionResultSelector edgeConnectionResultSelector,
            ResultsAdjacentEdges resultsAdjacentEdges, IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService,
            PlasticSupportBuilder plasticSupportBuilder)
        {
         
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            this.resultsAdjacentEdges = resultsAdjacentEdges;
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.plasticSupportBuilder = plasticSupportBuilder;
        }
        public Dictionary<Guid, List<ILineLoad3D>> Single(Guid elementGuid)
        {
            return Multiple(new List<Guid>{elementGuid});
        }
        public Dictionary<Guid, List<ILineLoad3D>> Multiple(IEnumerable<Guid> elementGuids)
        {
            var elementGuidsList = elementGuids.ToList();
            
            allFemShells = elementJoinedMarkService.GetFEMShellElements()
                .ToDictionary(element => element.Element.Guid,
                    element => element);
            
            var allLineSupports = plasticSupportBuilder.GetLineSupports();
            var plasticElements = IoC.Get<IPlasticElementsBuilder>();
            
            var elements = plasticElements.GetShells(allFemShells.Keys);
            // Only shells and line supports are passed; anchorages, trusses and point supports are
            // empty. The result is keyed by element guid, and ToDictionary throws if two shell
            // elements share a guid.
            connectedElements = new PlasticElements(
                null, null, elements, new List<PlasticAnchorage>(), new List<PlasticTruss>(), allLineSupports, new List<PlasticPointSupport>())
                .GetShellElements().ToDictionary(elementGuid => elementGuid.GetElementGuid(),
                    plasticShellElement => plasticShellElement);
            
           
            // Result lines are keyed by shell guid and later indexed directly, both for the edge's
            // own element and for each non-support neighbour; a guid without an entry throws
            // KeyNotFoundException.
            allResults = edgeConnectionResultSelector.GetElementsLoadsDictionary(allFemShells.Values);

            elementsLoads.Clear();
            // Add throws ArgumentException if the input contains the same guid twice.
            foreach (var elementGuid in elementGuidsList) elementsLoads.Add(elementGuid, new List<ILineLoad3D>());

            GetLoadsOnElementsThisPlane(elementGuidsList);

            return elementsLoads;
        }

        
        private void GetLoadsOnElementsThisPlane(List<Guid> elementGuids)
        {
            foreach (var elementGuid in elementGuids) LoadsOnElementFromOthers(elementGuid);
        }

        private void LoadsOnElementFromOthers(Guid elementGuid)
        {
            // An element with no plastic shell keeps its empty list and gets no loads.
            if (!connectedElements.TryGetValue(elementGuid, out var shellElement)) return;

            foreach (var plasticEdge in shellElement.GetEdges())
            {
                var lineSegment = plasticEdge.Get3DLineSegment();
                var intersectingResults = new List<DimensionResult3D>();
                // Fake connections are excluded here; they are handled later by mirroring the
                // loads in GetLoadsFromIntersectingResults.
                var plasticLinesWithoutFakes = plasticEdge.ConnectedTo.Where(x => !x.IsFakeEdge).ToList();
                
                // A result counts as lying along the edge only when it yields more than one
                // parallel intersection at precision 3, so lines that touch the edge at a single
                // point are left out.
                var linesOnPlane = allResults[elementGuid]
                    .Where(result3D => 1 < result3D.GetParallelIntersections(lineSegment,3).Count)
                    .ToList();
                intersectingResults.AddRange(linesOnPlane);

                foreach (var adjacentPlasticLine in plasticLinesWithoutFakes)
                {
                    // A non-support neighbour contributes its own result lines along this edge. A
                    // support contributes a result built from the repository's line support with
                    // the same guid.
                    if (!adjacentPlasticLine.IsSupport())
                    {
                        var adjacentLines = allResults[adjacentPlasticLine.GetElementGuid()]
                            .Where(result3D => 1 < result3D.GetParallelIntersections(lineSegment, 3).Count)
                            .ToList();
                        intersectingResults.AddRange(adjacentLines);
                    }

                    if (adjacentPlasticLine.IsSupport())
                    {
                        var dimensionResult = LineSupport(unitOfWork.LineSupportRepository.Get(adjacentPlasticLine
                            .GetElementGuid()));
                        intersectingResults.Add(dimensionResult);
                    }
                }
                GetLoadsFromIntersectingResults(elementGuid, lineSegment, intersectingResults, plasticEdge);
            }
        }

        private DimensionResult3D LineSupport(ILineSupport lineSupport)
        {
            return new DimensionResult3D(unitOfWork, lineSupport);
        }

        private void GetLoadsFromIntersectingResults(Guid elementGuid, LineSegment3D lineSegment,
            List<DimensionResult3D> intersectingResults, PlasticLine plasticEdge)
        {
            var direction = lineSegment.GetDirection();
            
            // These are the guids of the elements joined to this edge through fake connections.
            // Each one later gets its own mirrored copy of the loads.
            var fakeLines = plasticEdge.ConnectedTo.Where(x => x.IsFakeEdge).Select(x => x.GetElementGuid()).ToList();
            // Only load combinations calculated in FEM-Design and marked for printing are
            // processed, one pass per combination.
            var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Where(x=>x.Print).ToList();

            foreach (var loadCombination in loadCombinations)
            {
                var loads = new List<ILineLoad3D>();
                foreach (var intersectingResult in intersectingResults)
                {
                    var lineLoad3Ds = intersectingResult.GetAllForce(loadCombination.Guid);
                    // Each force is cut to the part lying on the edge. Parts that carry no load
                    // are removed before they are collected.
                    loads.AddRange(lineLoad3Ds.Select(lineLoad3D => lineLoad3D.SelectPart(lineSegment, 3)).Where(x => x.AnyLoad()).ToList());
                }

                if (plasticEdge.IsFakeEdge)
                {
                    // On a fake edge, the loads are joined with a tolerance of 1e-3, deep-copied,
                    // assigned to this element and sign-flipped, and then appended. The copy keeps
                    // the original loads unchanged while the element also gets the opposite
                    // action.
                    var reversedLoads = CommonExtensions.DeepCopy(loads.JoinGlobal(Math.Pow(10, -3)).Where(x => x.AnyLoad(3)).ToList());
                    foreach (var reversedLoad in reversedLoads)
                    {
                        reversedLoad.AssignedToElementGuid = elementGuid;
                        reversedLoad.Direction.SwitchSign();
                    }
                    loads.AddRange(reversedLoads);
                }
                else if (fakeLines.Any())
                {
                    // The joined loads are computed once, but each fake neighbour gets a separate
                    // deep copy. Flipping and reassigning one copy therefore never touches another
                    // copy or the originals.
                    var lineLoads = loads.JoinGlobal(Math.Pow(10, -3)).Where(x => x.AnyLoad(3)).ToList();
                    foreach (var fakeElementGuid in fakeLines)
                    {
                        var fakeLineLoads = CommonExtensions.DeepCopy(lineLoads);
                        foreach (var fakeLineLoad in fakeLineLoads)
                        {
                            fakeLineLoad.AssignedToElementGuid = fakeElementGuid;
                            fakeLineLoad.Direction.SwitchSign();
                        }
                        loads.AddRange(fakeLineLoads);
                    }
                }

                // Loads judged parallel to the global Z axis have their X and Y components dropped
                // and are normalised. For example, (0, 0, -2) becomes (0, 0, -1).
                foreach (var load in loads)
                    if (load.Direction.IsParallel(new Point3D(0, 0, 1), 3))
                    {
                        load.Direction = new Point3D(0, 0, load.Direction.Z);
                        load.Direction.ConvertToUnitVector();
                    }

                // Loads parallel to the edge (precision 6) and all others are handed to
                // GetLoadValues in two separate batches, so resultsAdjacentEdges groups each batch
                // on its own.
                GetLoadValues(elementGuid, loads.Where(x => x.Direction.IsParallel(direction, 6)).ToList(), plasticEdge);
                GetLoadValues(elementGuid, loads.Where(x => !x.Direction.IsParallel(direction, 6)).ToList(), plasticEdge);
            }
        }

        
        /// <summary>
        /// The loads are grouped through resultsAdjacentEdges.Get, and only the group keyed by the
        /// current element is kept. Each kept load is appended to that element's list, given a
        /// fresh guid, and possibly re-projected onto the connected line of its assigned element.
        /// </summary>
        private void GetLoadValues(Guid elementGuid, List<ILineLoad3D> loads, PlasticLine plasticLine)
        {
            var loadLines = resultsAdjacentEdges.Get(loads);
            foreach (var adjacentLine in loadLines)
            {
                // Groups for other elements are dropped here; those elements gather their own
                // loads when their own edges are processed.
                if (elementGuid != adjacentLine.Key)
                    continue;

                if (elementsLoads.TryGetValue(adjacentLine.Key, out var lineLoad3Ds))
                    foreach (var lineLoad3D in adjacentLine.Value)
                    {
                        lineLoad3Ds.Add(lineLoad3D);
                        
                        // This looks for the connected line whose element matches the load's
                        // assigned element, such as a fake neighbour's edge after mirroring. If
                        // none matches, the load keeps its original ends.
                        var plasticLineWithMatchingGuid = plasticLine.ConnectedTo.FirstOrDefault(x => x.GetElementGuid() == lineLoad3D.AssignedToElementGuid);
                        lineLoad3D.Guid = Guid.NewGuid();

                        if (plasticLineWithMatchingGuid != null)
                        {
                            var line3D = plasticLineWithMatchingGuid.Get3DLine();
                            // Both ends are projected to their nearest points on that connected
                            // line. The projection is applied only when the projected segment is
                            // longer than 1e-6, so a load that would collapse to a single point
                            // keeps its original geometry.
                            var start = line3D.GetPointOnLine(line3D.GetLambdaToNearestPoint(lineLoad3D.Start));
                            var end = line3D.GetPointOnLine(line3D.GetLambdaToNearestPoint(lineLoad3D.End));
                            if (1e-6 < new Point3D(start, end).GetLength())
                            {
                                lineLoad3D.Start = start;
                                lineLoad3D.End = end;
                            }
                            
                        }
                    }
            }
        }
    }
}
