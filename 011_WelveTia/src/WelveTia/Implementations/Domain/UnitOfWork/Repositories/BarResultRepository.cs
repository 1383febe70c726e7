namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Common.ExtensionMethods;
    using global::Common.Geometry;
    using global::Domain.Models.Dimension.DimensionResult.Maximum;
    using global::Domain.Models.Dimension.DimensionResult.Maximum.Bar;
    using global::Domain.Models.Dimension.FEMResult;
    using global::Domain.Models.Dimension.Mark.Bars;
    using global::Domain.Services.Element;
    using global::Domain.UnitOfWork.Repository;
    using global::Domain.DataTransferObject.FEMResult;
    using Implementations.Domain.Models.Dimension.DimensionResult.Maximum.Rebar;
    using Implementations.Domain.UnitOfWork.Repositories.FEMResult;

    /// <summary>
    /// Represents a repository for retrieving bar results.
    /// </summary>
    public class BarResultRepository : Repository<IFEMResult>, IBarResultRepository
    {
        /// <summary>
        /// Keyed lookups by element and by load combination; every query below reads from this
        /// index, not from a scan of the context list.
        /// </summary>
        private readonly FEMResultRepositoryDictionaryPerformance performanceDictionary = new FEMResultRepositoryDictionaryPerformance();

        /// <summary>
        /// Initializes a new instance of the <see cref="BarResultRepository"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public BarResultRepository(IList<IFEMResult> context) : base(context)
        {
            // Registered with the base so the index is maintained together with the stored
            // results; without this the lookups below would find nothing.
            this.AddPerformanceDictionary(performanceDictionary);
        }

        /// <summary>
        /// Gets the number of nodes for a given element.
        /// </summary>
        /// <param name="elementGuid">The GUID of the element.</param>
        public int GetNodeCount(Guid elementGuid)
        {
            // TryGetValue leaves femResults null on a miss, which the null check below relies on.
            this.performanceDictionary.ElementGuidResults
                .TryGetValue(elementGuid, out List<IFEMResult> femResults);
            if (femResults == null)
            {
                // -1 marks an unknown element, so a caller can tell it apart from an element with
                // zero nodes.
                return -1;
            }
            // Only the first result is counted, so every result of an element is assumed to share
            // the same line layout; an element stored with an empty list throws here.
            return femResults.First().LineResults.Count;
        }

        /// <summary>
        /// Gets the node placements for a given element.
        /// </summary>
        /// <param name="elementGuid">The GUID of the element.</param>
        public IEnumerable<double> GetNodePlacements(Guid elementGuid)
        {
            this.performanceDictionary.ElementGuidResults
                .TryGetValue(elementGuid, out List<IFEMResult> femResults);
            if (femResults == null)
            {
                return new List<double>();
            }
            // Rounding to 6 decimals before Distinct merges placements that differ only by
            // floating noise, e.g. 2.0000001 and 2.0 become one node, and nodes listed twice
            // collapse to one.
            return femResults.First().LineResults.Select(x => x.Placement.Round(6)).Distinct()
                .ToList();
        }

        /// <summary>
        /// Gets all result on an element.
        /// </summary>
        /// <param name="elementGuid">The GUID of the element.</param>
        public IEnumerable<IFEMResult> GetAllResultOnElement(Guid elementGuid)
        {
            // Hands back the stored list itself, not a copy.
            if (performanceDictionary.ElementGuidResults.TryGetValue(elementGuid,
                out List<IFEMResult> femResults))
            {
                return femResults;
            }
            return new List<IFEMResult>();
        }

        /// <summary>
        /// Retrieves all results for the specified elements.
        /// </summary>
        /// <param name="elementsGuids">The GUIDs of the elements.</param>
        /// <returns>An enumerable collection of <see cref="IFEMResult"/> objects that contain
        /// the results for the specified elements</returns>
        public IEnumerable<IFEMResult> GetAllResultOnElements(IEnumerable<Guid> elementsGuids)
        {
            // Results are concatenated in the order of the given GUIDs; a GUID given twice yields
            // its results twice.
            List<IFEMResult> femResults = new List<IFEMResult>();
            foreach (Guid elementGuid in elementsGuids)
            {
                femResults.AddRange(this.GetAllResultOnElement(elementGuid));
            }
            return femResults;
        }

        /// <summary>
        /// Gets all results on the elements within the load combinations.
        /// </summary>
        /// <param name="elementGuids">The identifiers.</param>
        /// <param name="loadCombinationGuids">The load combination identifiers.</param>
        public IEnumerable<IFEMResult> GetAllResultOnElements(
            IEnumerable<Guid> elementGuids,
            IEnumerable<Guid> loadCombinationGuids)
        {
            // Join keeps only results whose load combination is in the list; a combination GUID
            // listed twice yields each matching result twice.
            return GetAllResultOnElements(elementGuids).Join(
                loadCombinationGuids,
                femResult => femResult.LoadCombinationGuid,
                loadCombinationGuid => loadCombinationGuid,
                (femResult, loadCombinationGuid) => femResult);
        }

        /// <summary>
        /// Gets all forces within load combination element dictionary.
        /// </summary>
        /// <param name="selectedLoadCombinationGuid">The selected load combination unique identifier.</param>
        /// <param name="elementGuid">The GUID of the element.</param>
        public IEnumerable<IFEMResult> GetAllResultWithinLoadCombinationElement(
            Guid selectedLoadCombinationGuid,
            Guid elementGuid)
        {
            // Join against a single GUID acts as a filter on the load combination, keeping the
            // element's result order.
            return GetAllResultOnElement(elementGuid).Join(new List<Guid> { selectedLoadCombinationGuid },
            femResult => femResult.LoadCombinationGuid,
            loadCombinationGuid => loadCombinationGuid,
            (femResult, loadCombinationGuid) => femResult);
        }

        /// <summary>
        /// Gets the beam reactions along axis.
        /// </summary>
        /// <param name="elementsGuid">The elements unique identifier.</param>
        public IEnumerable<IFEMResult> GetBarReactionsAlongAxis(IEnumerable<Guid> elementsGuid)
        {
            List<IFEMResult> femResults = new List<IFEMResult>();
            foreach (Guid element in elementsGuid)
            {
                femResults.AddRange(this.GetBarReactionsAlongAxis(element));
            }
            return femResults;
        }

        /// <summary>
        /// Retrieves the beam reactions along a specified axis for a given element.
        /// </summary>
        /// <param name="elementGuid">The GUID of the element.</param>
        /// <returns>
        /// An enumerable collection of <see cref="IFEMResult"/> representing
        /// the beam reactions along the specified axis.
        /// </returns>
        public IEnumerable<IFEMResult> GetBarReactionsAlongAxis(Guid elementGuid)
        {
            List<IFEMResult> femResults = new List<IFEMResult>();
            // One reaction result is built per known load combination that holds a result for
            // this element; combinations without one are skipped.
            foreach (Guid loadCombinationGuid in this.performanceDictionary.LoadCombinationGuidResults.Keys)
            {
                // Each combination's node reactions become a synthetic result below.
                List<ILineResult>? lineResults = this.GetBarReactionsAlongAxis(loadCombinationGuid, elementGuid)?.ToList();
                if (lineResults == null)
                {
                    continue;
                }
                global::Domain.Models.Dimension.FEMResult.FEMResult femResult = new global::Domain.Models.Dimension.FEMResult.FEMResult()
                {
                    // Length is the largest reaction placement, so it equals the distance to the
                    // last node.
                    ElementGuid = elementGuid,
                    Length = lineResults.Select(x => x.Placement).Max(),
                    LineIndex = 0, // Always zero since these are reactions you won't find at FEM Results from sources.
                    LoadCombinationGuid = loadCombinationGuid,
                    LineResults = lineResults
                };
                femResults.Add(femResult);
            }
            return femResults;
        }

        /// <summary>
        /// Gets the beam reactions along axis.
        /// </summary>
        /// <param name="loadCombinationGuid">The load combination unique identifier.</param>
        /// <param name="elementGuid">The GUID of the element.</param>
        public IEnumerable<ILineResult>? GetBarReactionsAlongAxis(
            Guid loadCombinationGuid,
            Guid elementGuid)
        {
            List<ILineResult> lineResults = new List<ILineResult>();
            IFEMResult? femResult = this.GetAllResultWithinLoadCombinationElement(
                    loadCombinationGuid,
                    elementGuid).FirstOrDefault();
            if (femResult == null)
            {
                return null;
            }

            // Interior nodes are expected as consecutive pairs, the end of one segment followed by
            // the start of the next, framed by a lone first and a lone last entry.
            List<ILineResult> femReactions = femResult.LineResults.ToList();
            // The start node reaction is the first line result taken as is.
            lineResults.Add(femReactions.First().DeepCopy());
            // Steps in pairs: with 6 entries the pairs are (1,2) and (3,4); index 0 is the start
            // and index 5 the end.
            for (int bar = 1; bar < femReactions.Count - 1; bar += 2)
            {
                // Each pair collapses into one reaction at the shared node.
                lineResults.Add(CenterNodeBeamReaction(femReactions, bar).DeepCopy());
            }
            // The end result's sign is flipped so the end reaction follows the same sign
            // convention as the start.
            lineResults.Add(EndBeamReaction(femReactions).SwitchSign().DeepCopy());
            return lineResults;
        }

        /// <summary>
        /// Gets the beam reaction node force at exact plane intersection.
        /// </summary>
        /// <param name="loadCombinationGuid">The load combination unique identifier.</param>
        /// <param name="bar">The element.</param>
        /// <param name="plane">The position.</param>
        public ILineResult? GetBarReactionAtPlaneIntersection(
            Guid loadCombinationGuid,
            IElementDefinition<IBarLocationMark> bar,
            Plane plane)
        {
            // The segment runs from the bar's placement to its last edge point, turned into global
            // coordinates by the element's rotation and placement.
            LineSegment3D lineSegment3D = LineSegment3D.NewLineSegment()
                .Point1(bar.Element.Placement)
                .Point2(bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement));
            // Number after point is decimal rounding of 3D Position of point.
            Point3D? intersectionPoint = plane.GetIntersectionPoint(lineSegment3D.Get3DLine(), 6);
            // No reaction when the plane misses the bar's line or cuts it outside the segment; the
            // on-segment check uses a tolerance of 4 decimals.
            if (intersectionPoint == null || !lineSegment3D.IsOnSegment(intersectionPoint).Tolerance(4))
            {
                return null;
            }
            // The distance from the bar start is compared to reaction placements, so only a cut
            // exactly at a node, within 1e-6, returns a reaction.
            double length = new Point3D(bar.Element.Placement, intersectionPoint).GetLength();
            return this.GetBarReactionsAlongAxis(loadCombinationGuid, bar.Element.Guid)
                ?.FirstOrDefault(x => Math.Abs(x.Placement - length) < Math.Pow(10, -6));
        }

        /// <summary>
        /// Gets all forces within load combination element and section dictionary.
        /// </summary>
        /// <param name="loadCombinationGuid">The load combination unique identifier.</param>
        /// <param name="elementGuid">The GUID of the element.</param>
        /// <param name="lineIndex">The bar index unique identifier.</param>
        public IFEMResult? GetAllResultWithinLoadCombinationElementAndLineIndex(
            Guid loadCombinationGuid,
            Guid elementGuid,
            int lineIndex)
        {
            // Returns null when no result of the element and combination has this line index.
            return this.GetAllResultWithinLoadCombinationElement(loadCombinationGuid, elementGuid)
                .FirstOrDefault(x => x.LineIndex == lineIndex);
        }

        /// <summary>
        /// Gets the maximum result.
        /// </summary>
        /// <param name="elementGuids">The selected identifiers.</param>
        /// <returns>
        /// A <see cref="IResultValueSelector{TSelector,TMember}" />
        /// </returns>
        public IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> GetMaximumResult(
            IEnumerable<Guid> elementGuids)
        {
            // The selector is filled with every result on the elements, across all load
            // combinations.
            return new BarElementsResultValueSelector().AddRange(this.GetAllResultOnElements(elementGuids));
        }

        /// <summary>
        /// Gets the maximum result.
        /// </summary>
        /// <param name="elementGuids">The selected identifiers.</param>
        /// <param name="loadCombinationGuids">The selected load identifiers.</param>
        /// <returns>
        /// A <see cref="IResultValueSelector{TSelector,TMember}" />
        /// </returns>
        public IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> GetMaximumResult(
            IEnumerable<Guid> elementGuids,
            IEnumerable<Guid> loadCombinationGuids)
        {
            // Here only results from the given load combinations reach the selector.
            return new BarElementsResultValueSelector().AddRange(
                GetAllResultOnElements(elementGuids, loadCombinationGuids));
        }

        /// <summary>
        /// Ends the beam reaction.
        /// </summary>
        /// <param name="lineResults">The line forces.</param>
        private static ILineResult? EndBeamReaction(
            IEnumerable<ILineResult> lineResults)
        {
            // Null when there are no line results; the copy keeps the sign flip in the caller from
            // altering the stored result.
            return lineResults.LastOrDefault()?.DeepCopy();
        }

        /// <summary>
        /// Calculates the beam reaction for the center node.
        /// </summary>
        /// <param name="lineResults">The line forces.</param>
        /// <param name="startIndex">The start index.</param>
        private static ILineResult CenterNodeBeamReaction(
            IReadOnlyList<ILineResult> lineResults,
            int startIndex)
        {
            // The reaction is the jump in internal forces across the node, second minus first:
            // Force.X 5 then 8 gives 3; the placement is taken from the first of the pair.
            return new LineResult()
            {
                Placement = lineResults[startIndex].Placement,
                Force = new Force
                {
                    X = lineResults[startIndex + 1].Force.X - lineResults[startIndex].Force.X,
                    Y = lineResults[startIndex + 1].Force.Y - lineResults[startIndex].Force.Y,
                    Z = lineResults[startIndex + 1].Force.Z - lineResults[startIndex].Force.Z,
                },
                Moment = new Force
                {
                    X = lineResults[startIndex + 1].Moment.X - lineResults[startIndex].Moment.X,
                    Y = lineResults[startIndex + 1].Moment.Y - lineResults[startIndex].Moment.Y,
                    Z = lineResults[startIndex + 1].Moment.Z - lineResults[startIndex].Moment.Z
                }
            };
        }
    }
}
