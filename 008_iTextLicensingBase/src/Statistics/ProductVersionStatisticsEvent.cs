/*
 * Statistics event that carries product data and declares a single statistic, productVersion,
 * which is aggregated by a ProductVersionStatisticsAggregator.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Actions;
using iText.Commons.Actions.Data;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Statistics {
public sealed class ProductVersionStatisticsEvent : AbstractStatisticsEvent {
    private const String PRODUCT_VERSION_STATISTICS = "productVersion";
    public ProductVersionStatisticsEvent(ProductData productData) : base(productData) {
    }
    public override AbstractStatisticsAggregator CreateStatisticsAggregatorFromName(String statisticsName) {
        if (PRODUCT_VERSION_STATISTICS.Equals(statisticsName)) {
            return new ProductVersionStatisticsAggregator();
        }
        // Any other name goes to the base class, which decides whether an aggregator exists; the
        // handler skips names for which it gets null.
        return base.CreateStatisticsAggregatorFromName(statisticsName);
    }
    public override IList<String> GetStatisticsNames() {
        return JavaCollectionsUtil.SingletonList<String>(PRODUCT_VERSION_STATISTICS);
    }
}
}
