/*
 * Returns the FEM results for one element, keyed by Guid.
 */
using Domain.Models.Dimension.FEMResult;
using System;
using System.Collections.Generic;

namespace PREFAB.Services.Bars.Results
{
    public interface IBarResultService
    {
        Dictionary<Guid, IFEMResult> GetCuttingForces(Guid elementGuid);
    }
}
