/*
 * Extends the general utilization queries with a NoDetach and a Detach variant of each inherited
 * overload, so shear utilization can be queried with or without the detach case. Each pair keeps
 * the inherited element, load combination and line index filters and the inherited return type.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IShearEdgeConnectionCapacityUtilizationManager : IEdgeConnectionCapacityUtilizationManager
    {
        Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids);
        Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids);

        Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids);
        Guid GetElementMaximumDetachUtilization(
            IEnumerable<Guid> elementGuids,
            IEnumerable<Guid> loadCombinationGuids
        );

        Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid);
        Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid);

        /// <summary>
        /// This pair returns a load combination Guid for one element, unlike the neighbouring
        /// pairs, which return element Guids or utilization values.
        /// </summary>
        Guid GetMaximumUtilizationLoadCombinationNoDetach(Guid elementGuid);
        Guid GetMaximumDetachUtilizationLoadCombination(Guid elementGuid);

        double GetMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids);
        double GetMaximumUtilizationDetach(IEnumerable<Guid> elementGuids);

        double GetMaximumUtilizationNoDetach(Guid elementGuid);
        double GetMaximumUtilizationDetach(Guid elementGuid);

        double GetMaximumUtilizationNoDetach(Guid elementGuid, Guid loadCombinationGuid);
        double GetMaximumUtilizationDetach(Guid elementGuid, Guid loadCombinationGuid);

        /// <summary>
        /// The lineIndex overloads are the narrowest scope: one element, one load combination and
        /// one edge line.
        /// </summary>
        double GetMaximumUtilizationNoDetach(Guid elementGuid, Guid loadCombinationGuid, int lineIndex);
        double GetMaximumUtilizationDetach(Guid elementGuid, Guid loadCombinationGuid, int lineIndex);
    }
}
