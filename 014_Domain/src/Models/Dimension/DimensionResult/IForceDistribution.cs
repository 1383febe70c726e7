/*
 * Holds three lists of ILineDistribution segments, named X, Y and Z, and declares operations over
 * them. These cover merging with another distribution, merging segment lists, counting results,
 * and resultants and moments over whole segment sequences or between two positions. It implements
 * IClear over itself.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.Interfaces.Common;

namespace Domain.Models.Dimension.DimensionResult
{
    public interface IForceDistribution : IClear<IForceDistribution>
    {
        List<ILineDistribution> X { get; set; }
        List<ILineDistribution> Y { get; set; }
        List<ILineDistribution> Z { get; set; }

        IForceDistribution Merge(IForceDistribution forceDistribution);

        int ResultCount();
        IEnumerable<ILineDistribution> MergeLineDistribution(IEnumerable<ILineDistribution> lineDistribution);
        void MergeSmallTolerances();

        /// <summary>
        /// The segments are passed in as an argument rather than read from X, Y or Z, so any list
        /// can be given.
        /// </summary>
        double GetResultant(IEnumerable<ILineDistribution> lineDistributions);
        double GetResultantBetweenPoints(IEnumerable<ILineDistribution> lineDistributions, double start, double end);

        double GetResultantMoment(IEnumerable<ILineDistribution> lineDistributions);
        double ResultantMomentBetweenPoints(IEnumerable<ILineDistribution> lineDistributions, double start, double end);
        bool IsResultantsEqual(IForceDistribution other);
    }
}
