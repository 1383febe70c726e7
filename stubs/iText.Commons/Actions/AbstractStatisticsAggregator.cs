// Stand-in for iText.Commons (not served by any registry here): the statistics aggregator base 008 derives from.
using System;

namespace iText.Commons.Actions {
    /// <summary>Collects one statistic from events and merges with another of its kind.</summary>
    public abstract class AbstractStatisticsAggregator {
        public abstract void Aggregate(AbstractStatisticsEvent @event);

        public abstract Object RetrieveAggregation();

        public abstract void Merge(AbstractStatisticsAggregator aggregator);
    }
}
