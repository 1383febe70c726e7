/*
 * Declares read access to dimensioning results, keyed by element Guid, load combination Guid and
 * line index in many overload combinations. Sequence queries return IDimensionResult items for one
 * or many elements, across all load combinations or chosen ones. GetMaximumResult returns a
 * per-element IDimensionElementResultValueSelector when given one element Guid, and a
 * multi-element IElementsResultValueSelector when given a sequence. The single-result and
 * line-distribution lookups default lineIndex to 0.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.DataTransferObject.Enums;

namespace Domain.UnitOfWork.Repository
{
    public interface IDimensionResultRepository : IRepository<IDimensionResult>

    {
        IEnumerable<IDimensionResult> GetDimensionResults(System.Guid elementGuid);

        IEnumerable<IDimensionResult> GetDimensionResults(System.Guid elementGuid, int lineIndex);

        IEnumerable<IDimensionResult> GetResultsInLoadCombination(System.Guid loadCombinationGuid);

        /// <summary>
        /// Unlike the (Guid, int) overload above, the first Guid here is the load combination and
        /// the element comes second. Swapped arguments still compile, because both parameters are
        /// Guids.
        /// </summary>
        IEnumerable<IDimensionResult> GetDimensionResults(
            System.Guid loadCombinationGuid,
            System.Guid elementGuid);

        /// <summary>
        /// These overloads accept element and load combination filters either as single Guids or as
        /// sequences. The single-element forms still return a sequence.
        /// </summary>
        IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(
            IEnumerable<System.Guid> elementGuids);

        IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(
            System.Guid elementGuid, IEnumerable<System.Guid> loadCombinationGuids);

        IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(
            IEnumerable<System.Guid> elementGuids, IEnumerable<System.Guid> loadCombinationGuids);

        IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(IEnumerable<System.Guid> elementGuids,
            System.Guid loadCombinationGuid);

        IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(System.Guid elementGuid,
            System.Guid loadCombinationGuid);

        IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult>
            GetMaximumResult(IEnumerable<System.Guid> elementGuids);

        IDimensionElementResultValueSelector GetMaximumResult(System.Guid elementGuid,
            IEnumerable<System.Guid> loadCombinationGuids);

        IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> GetMaximumResult(
            IEnumerable<System.Guid> elementGuids, IEnumerable<System.Guid> loadCombinationGuids);

        IDimensionElementResultValueSelector GetMaximumResult(System.Guid elementGuid);

        IDimensionResult GetDimensionResult(
            System.Guid loadCombinationGuid,
            System.Guid elementGuid, int lineIndex = 0);

        /// <summary>
        /// Returns a List rather than an IEnumerable of ILineDistribution, for one ForceType within
        /// one load combination and element.
        /// </summary>
        List<ILineDistribution> GetLineDistribution(ForceType forceType,
            System.Guid loadCombinationGuid,
            System.Guid elementGuid,
            int lineIndex = 0);
    }
}
