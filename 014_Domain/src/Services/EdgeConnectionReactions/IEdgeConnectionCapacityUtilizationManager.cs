/*
 * Declares queries over edge connection utilization. Overloads narrow the search by element set,
 * load combinations and line index. They return either the Guid of the governing element or load
 * combination, or the utilization value itself.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IEdgeConnectionCapacityUtilizationManager
    {
        Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids);
        Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids);
        Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid);

        Guid GetMaximumUtilizationLoadCombination(Guid elementGuid);

        double GetMaximumUtilization(IEnumerable<Guid> elementGuids);
        double GetMaximumUtilization(Guid elementGuid);
        double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid);
        double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid, int lineIndex);
    }
}
