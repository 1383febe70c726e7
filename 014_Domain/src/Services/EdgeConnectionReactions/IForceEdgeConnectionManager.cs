/*
 * Declares extremum queries on edge connection forces, each chosen by a ForceType and an
 * ExtremumType. The scope narrows step by step: a plane (optionally one storey), a set of
 * elements, one element, one load combination, and finally one line index. The last three members
 * are the building blocks. GetForce turns one IDimensionResult into line distributions, and
 * GetLineDistributionExtremum reduces such distributions to a single value.
 */
using System;
using Domain.DataTransferObject.Enums;
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Services.Enum;

namespace Domain.Services.EdgeConnectionReactions
{
    // Inside Domain.Services the name Plane is also the namespace Domain.Services.Plane.
    using Plane = global::Common.Geometry.Plane;
    public interface IForceEdgeConnectionManager
    {
        double ExtremumLoadOnPlane(ForceType forceType, ExtremumType extremumType, Plane plane);
        double ExtremumLoadOnPlane(ForceType forceType, ExtremumType extremumType, Plane plane, Guid storeyGuid);
        double ExtremumLoadOnElements(ForceType forceType, ExtremumType extremumType, IEnumerable<Guid> elementGuids);
        double ExtremumLoadOnElement(ForceType forceType, ExtremumType extremumType, Guid elementGuid);
        /// <summary>
        /// Returns IMaximumLoad records, which carry the element, load combination and line index
        /// next to the value, instead of the bare double the other members return.
        /// </summary>
        IList<IMaximumLoad> ExtremumLoad(ForceType forceType, ExtremumType extremumType, IList<IDimensionResult> result);

        double ExtremumLoadOnElementInLoadCombination(
            ForceType forceType,
            ExtremumType extremumType,
            Guid elementGuid,
            Guid loadCombinationGuid
        );

        double ExtremumLoadOnElementInLoadCombination(
            ForceType forceType,
            ExtremumType extremumType,
            Guid elementGuid,
            int lineIndex,
            Guid loadCombinationGuid
        );

        IEnumerable<ILineDistribution> GetForce(ForceType forceType, IDimensionResult dimensionResult);
        double GetDimensionLoadExtremum(ForceType forceType, ExtremumType extremumType, IDimensionResult dimensionResult);
        double GetLineDistributionExtremum(ExtremumType extremumType, IEnumerable<ILineDistribution> distribution);
    }
}
