/*
 * Aggregator for the product version statistic that keeps only the most recent version reported by
 * a ProductVersionStatisticsEvent; other event types are ignored.
 */
using System;
using iText.Commons.Actions;

namespace iText.Licensing.Base.Statistics {
internal sealed class ProductVersionStatisticsAggregator : AbstractStatisticsAggregator {
    private volatile String productVersion;
    public override void Aggregate(AbstractStatisticsEvent @event) {
        if (!(@event is ProductVersionStatisticsEvent)) {
            return;
        }
        this.productVersion = ((ProductVersionStatisticsEvent)@event).GetProductData().GetVersion();
    }
    public override Object RetrieveAggregation() {
        return productVersion;
    }
    public override void Merge(AbstractStatisticsAggregator aggregator) {
        if (!(aggregator is ProductVersionStatisticsAggregator)) {
            return;
        }
        // Merging overwrites with the other aggregator's version, so the last merged value wins,
        // even when it is null.
        this.productVersion = ((ProductVersionStatisticsAggregator)aggregator).productVersion;
    }
}
}
