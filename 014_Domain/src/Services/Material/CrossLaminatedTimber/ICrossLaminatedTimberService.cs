/*
 * Declares lookups for a cross-laminated timber material by Guid: its density, its weight per
 * square metre, the material object and its layer sequence.
 */
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using System;
using System.Collections.Generic;

namespace Domain.Services.Material.CrossLaminatedTimber
{
    public interface ICrossLaminatedTimberService
    {
        double GetDensity(Guid materialGuid);
        double GetWeightPerSquareMeter(Guid materialGuid);
        ICrossLaminatedTimber GetCrossLaminatedTimber(Guid materialGuid);
        IEnumerable<ICrossLaminatedTimberLayer> GetLayers(Guid materialGuid);
    }
}
