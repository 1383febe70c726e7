/*
 * Declares the result for one element line under one load combination. The line is identified by
 * load combination Guid, element Guid and LineIndex, and carries one IForceDistribution for forces
 * and one for moments, plus a Length and a MovingLocal flag. The resultant, moment and segment
 * queries each take a ForceType to choose which component is read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.DimensionResult

{
    public interface IDimensionResult : IModel
    {
        Guid LoadCombinationGuid { get; set; }
        Guid ElementGuid { get; set; }
        int LineIndex { get; set; }
        IForceDistribution ForceDistribution { get; set; }
        IForceDistribution MomentDistribution { get; set; }
        double Length { get; set; }
        bool MovingLocal { get; set; }

        int ResultCount();

        double GetResultant(ForceType forceType);
        IEnumerable<ILineDistribution> MergeToSingleLineDistribution(IEnumerable<ILineDistribution> lineDistributions);
        /// <summary>
        /// The start and end arguments bound the stretch of the line whose resultant is returned.
        /// </summary>
        double GetResultantBetweenPoints(ForceType forceType, double start, double end);
        double GetResultantMoment(ForceType forceType);
        double ResultantMomentBetweenPoints(ForceType forceType, double start, double end);
        IEnumerable<ILineDistribution> GetForceType(ForceType forceType);
    }
}
