/*
 * Reports edge-connection utilization maxima overall, per element and per load combination, with
 * NoDetach variants beside the plain ones. It also hands out separate managers for compression,
 * tension and shear, and the shear manager has its own interface type.
 */
using System;
using DataStructureDimension.Enums;
using System.Collections.Generic;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IDesignEdgeConnectionCapacityUtilizationManager
    {
        // Maximum values
        double GetMaximumUtilization();

        double GetMaximumElementUtilization(Guid elementGuid);

        double GetMaximumElementUtilization(Guid elementGuid, Guid loadCombinationGuid);

        double GetMaximumUtilization(Guid loadCombinationGuid);

        Guid GetMaximumUtilizationLoadCombination(Guid elementGuid);

        double GetMaximumUtilizationNoDetach();

        double GetMaximumUtilizationNoDetach(Guid loadCombinationGuid);

        /// <summary>
        /// Narrows the NoDetach maximum to one combination and a given set of element Guids.
        /// </summary>
        double GetMaximumUtilizationNoDetach(Guid loadCombinationGuid, IEnumerable<Guid> elementGuids);

        Guid GetMaximumUtilizationLoadCombinationNoDetach(Guid elementGuid);

        IEdgeConnectionCapacityUtilizationManager GetCompression();

        IEdgeConnectionCapacityUtilizationManager GetTension();
        
        IShearEdgeConnectionCapacityUtilizationManager GetShear();
    }
}
