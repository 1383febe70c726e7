/*
 * Declares concrete design values, each returned as a double and looked up by material Guid.
 * DesignCompressionZoneValue and UpperShearLimit also take a load combination Guid.
 */
using DataStructureDimension.Enums;
using Domain.Models.Dimension.LoadCombination;
using System;

namespace Domain.Services.Material.Concrete
{
    public interface IConcreteDesignValues
    {
        double DesignCompressionZoneValue(Guid materialGuid);
        double DesignCompressionZoneValue(Guid materialGuid, Guid loadCombinationGuid);
        double EffectivenessFactor(Guid materialGuid);
        double UpperShearLimit(Guid materialGuid, Guid loadCombinationGuid);
        double UpperShearLimitUltimate(Guid materialGuid);
        double UpperShearLimitCharacteristic(Guid materialGuid);
    }
}
