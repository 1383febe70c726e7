/*
 * Aggregates anchorage utilization in two directions: across load combinations for one anchorage,
 * and across many anchorages within one load combination. Queries come in combined, tension and
 * compression forms. Some return the governing anchorage, some the governing load-combination
 * Guid, and some the utilization value itself. Maximum, Compression and Tension at the bottom give
 * the value for one anchorage in one combination.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.Bar.Anchorage
{
    public interface IAnchorageCapacityUtilizationManager
    {
        /// <summary>
        /// Returns the anchorage itself rather than a number, so callers can locate the governing
        /// item.
        /// </summary>
        IAnchorage AnchorageMaximumUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);

        IAnchorage AnchorageMaximumTensionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);

        IAnchorage AnchorageMaximumCompressionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);
        
        Guid GetMaximumUtilizationLoadCombination(IAnchorage anchorage);

        Guid GetMaximumCompressionUtilizationLoadCombination(IAnchorage anchorage);

        Guid GetMaximumTensionUtilizationLoadCombination(IAnchorage anchorage);

        double MaximumUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid);

        double MaximumTensionUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid);

        double MaximumCompressionUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid);

        double MaximumUtilizationAllLoadCombinations(IAnchorage anchorage);

        double MaximumUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);

        double TensionUtilizationAllLoadCombinations(IAnchorage anchorage);

        double TensionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);

        double CompressionUtilizationAllLoadCombinations(IAnchorage anchorage);

        double CompressionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);

        double Maximum(IAnchorage anchorage, Guid loadCombinationGuid);

        double Compression(IAnchorage anchorage, Guid loadCombinationGuid);

        double Tension(IAnchorage anchorage, Guid loadCombinationGuid);
    }
}
