/*
 * Supplies design values for anchorages: compression and tension forces, shear, friction, partial
 * coefficients and yield strengths. Several queries are overloaded on a load-combination Guid or a
 * LoadCombinationType. The compression and tension overloads that take only the anchorage return
 * lists of ITrussPlasticLimit instead of a single double.
 */
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using DataStructureDimension.Enums;
using System;
using System.Collections.Generic;

namespace Domain.Services.Bar.Anchorage
{
    public interface IAnchorageDesignValues
    {
        IList<ITrussPlasticLimit> GetDesignCompressionForce(IAnchorage anchorage);

        IList<ITrussPlasticLimit> GetDesignTensionForce(IAnchorage anchorage);

        /// <summary>
        /// The Guid overloads select one specific combination, while the LoadCombinationType
        /// overloads below take a type enum instead.
        /// </summary>
        double GetDesignCompressionForce(IAnchorage anchorage, Guid loadCombinationGuid);

        double GetDesignTensionForce(IAnchorage anchorage, Guid loadCombinationGuid);

        double GetDesignShear(IAnchorage anchorage, Guid loadCombinationGuid);

        double GetFrictionCoefficient(IAnchorage anchorage);

        double GetDesignCompressionForce(IAnchorage anchorage, LoadCombinationType loadCombinationType);

        double GetDesignTensionForce(IAnchorage anchorage, LoadCombinationType loadCombinationType);

        double GetPartialCoefficient(IAnchorage anchorage, Guid loadCombinationGuid);

        double GetPartialCoefficient(IAnchorage anchorage, LoadCombinationType loadCombinationType);
        
        /// <summary>
        /// One overload reads from a bar mark directly and the other from an anchorage.
        /// </summary>
        double GetCharacteristicYieldStrength(IBarMark truss);

        double GetCharacteristicYieldStrength(IAnchorage anchorage);

        /// <summary>
        /// Height dependent reduction factors, SHALL be taken into account when elastic analysis is used. 
        /// </summary>
        /// <param name="anchorage"></param>
        /// <param name="loadCombinationGuid"></param>
        /// <returns></returns>
        double GetYieldStrength(IAnchorage anchorage, Guid loadCombinationGuid);
    }
}
