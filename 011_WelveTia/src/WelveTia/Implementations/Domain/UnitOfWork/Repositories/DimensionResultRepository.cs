/*
 * Answers dimension-result queries by element, load combination and line index, all read from
 * performanceDictionary, which the constructor passes to the base Repository through
 * AddPerformanceDictionary. Element lookups go through ElementGuidResults and load-combination
 * lookups through LoadCombinationGuidResults; a key with no entry gives a new empty list rather
 * than null. Filtering by several load combinations is built on LINQ Join, and the
 * GetMaximumResult overloads feed the filtered lists into value selectors. GetLineDistribution
 * rests on GetDimensionResult, which in turn rests on the element lookup.
 */
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.UnitOfWork.Repository;
using JetBrains.Annotations;
using WelveTia.Implementations.Domain.Models.Dimension.DimensionResult.Maximum;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.DimensionResult;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    public class DimensionResultRepository : Repository<IDimensionResult>, IDimensionResultRepository
    {
        private readonly DimensionResultRepositoryDictionaryPerformance performanceDictionary =
            new DimensionResultRepositoryDictionaryPerformance();
        public DimensionResultRepository(IList<IDimensionResult> context) : base(context) => AddPerformanceDictionary(performanceDictionary);
        /// <summary>
        /// Returns the collection held in the dictionary when the element has results, otherwise a
        /// fresh empty list, so callers never get null.
        /// </summary>
        public IEnumerable<IDimensionResult> GetDimensionResults(Guid elementGuid) =>
            performanceDictionary.ElementGuidResults.TryGetValue(elementGuid, out var results) ? results : new List<IDimensionResult>();
        public IEnumerable<IDimensionResult> GetDimensionResults(Guid elementGuid, int lineIndex) =>
            GetDimensionResults(elementGuid).Where(element => element.LineIndex == lineIndex);
        /// <summary>
        /// Like the element lookup, a load combination with no results gives an empty list.
        /// </summary>
        public IEnumerable<IDimensionResult> GetResultsInLoadCombination(Guid loadCombinationGuid) =>
            performanceDictionary.LoadCombinationGuidResults.TryGetValue(loadCombinationGuid, out var results) ? results : new List<IDimensionResult>();
        /// <summary>
        /// The load combination comes first here but second in the overload it calls, so the two
        /// guids are swapped into single-item lists on the way down.
        /// </summary>
        public IEnumerable<IDimensionResult> GetDimensionResults(Guid loadCombinationGuid, Guid elementGuid) =>
            GetMultipleElementsDimensionResult(new List<Guid> { elementGuid }, new List<Guid> { loadCombinationGuid });
        /// <summary>
        /// Concatenates per-element results in input order; an element guid given twice contributes
        /// its results twice, and unknown guids add nothing.
        /// </summary>
        public IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(IEnumerable<Guid> elementGuids)
        {
            var results = new List<IDimensionResult>();
            foreach (var elementGuid in elementGuids) results.AddRange(GetDimensionResults(elementGuid));
            return results;
        }
        /// <summary>
        /// Join acts as an inner join keyed on LoadCombinationGuid, yielding one row per matching
        /// pair: results in combinations A, B, A filtered by [A] give the two A results, while [A,
        /// A] gives four.
        /// </summary>
        public IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(Guid elementGuid, IEnumerable<Guid> loadCombinationGuids) =>
            GetDimensionResults(elementGuid).Join(loadCombinationGuids,
                dimensionResult => dimensionResult.LoadCombinationGuid,
                loadCombinationGuid => loadCombinationGuid,
                (dimensionResult, loadCombinationGuid) => dimensionResult);
        /// <summary>
        /// Gathers all elements' results first, then keeps those whose combination is in the list,
        /// with the same duplicate behaviour as the single-element Join.
        /// </summary>
        public IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(
            IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids) =>
            GetMultipleElementsDimensionResult(elementGuids).Join(loadCombinationGuids,
                dimensionResult => dimensionResult.LoadCombinationGuid,
                loadCombinationGuid => loadCombinationGuid,
                (dimensionResult, loadCombinationGuid) => dimensionResult);
        public IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid) =>
            GetMultipleElementsDimensionResult(elementGuids, new List<Guid> { loadCombinationGuid });
        public IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(Guid elementGuid, Guid loadCombinationGuid) =>
            GetMultipleElementsDimensionResult(elementGuid, new List<Guid> { loadCombinationGuid });
        /// <summary>
        /// Builds the multi-element selector for just this element and then takes this element's
        /// entry out of it with GetElement.
        /// </summary>
        public IDimensionElementResultValueSelector GetMaximumResult(
            Guid elementGuid, IEnumerable<Guid> loadCombinationGuids) =>
            GetMaximumResult(new List<Guid> { elementGuid }, loadCombinationGuids).GetElement(elementGuid);
        public IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> GetMaximumResult(IEnumerable<Guid> elementGuids) =>
            new DimensionElementsResultValueSelector().AddRange(GetMultipleElementsDimensionResult(elementGuids));
        public IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> GetMaximumResult(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids) =>
            new DimensionElementsResultValueSelector().AddRange(GetMultipleElementsDimensionResult(elementGuids, loadCombinationGuids));
        /// <summary>
        /// Unlike the overloads above, this single-element form applies no load-combination filter
        /// and fills a DimensionElementResultValueSelector directly.
        /// </summary>
        public IDimensionElementResultValueSelector GetMaximumResult(Guid elementGuid) =>
            new DimensionElementResultValueSelector().AddRange(GetMultipleElementsDimensionResult(new List<Guid> { elementGuid }));
        /// <summary>
        /// ToList never yields null, so the result is null only when no entry matches both the
        /// combination and the line index (default 0); with several matches the first in element
        /// order wins.
        /// </summary>
        public IDimensionResult GetDimensionResult(Guid loadCombinationGuid, Guid elementGuid, int lineIndex = 0) => GetDimensionResults(elementGuid).
            Where(element => element.LoadCombinationGuid == loadCombinationGuid && element.LineIndex == lineIndex).ToList() is {} element
            && element.Count > 0 ? element.ToList()[0] : null;
        /// <summary>
        /// Both a missing dimension result and a force type not covered by the switch give a new
        /// empty list.
        /// </summary>
        [CanBeNull]
        public List<ILineDistribution> GetLineDistribution(
            global::Domain.DataTransferObject.Enums.ForceType forceType, Guid loadCombinationGuid, Guid elementGuid, int lineIndex = 0) =>
            GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex) is { } dimensionResult
                ? forceType switch
                {
                    global::Domain.DataTransferObject.Enums.ForceType.ForceX => dimensionResult.ForceDistribution.X,
                    global::Domain.DataTransferObject.Enums.ForceType.ForceY => dimensionResult.ForceDistribution.Y,
                    global::Domain.DataTransferObject.Enums.ForceType.ForceZ => dimensionResult.ForceDistribution.Z,
                    global::Domain.DataTransferObject.Enums.ForceType.MomentX => dimensionResult.MomentDistribution.X,
                    global::Domain.DataTransferObject.Enums.ForceType.MomentY => dimensionResult.MomentDistribution.Y,
                    global::Domain.DataTransferObject.Enums.ForceType.MomentZ => dimensionResult.MomentDistribution.Z,
                    _ => new List<ILineDistribution>()
                }
                : new List<ILineDistribution>();
    }
}
