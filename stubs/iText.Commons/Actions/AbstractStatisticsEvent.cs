// Stand-in for iText.Commons (not served by any registry here): the statistics event base 008 derives from.
using System;
using System.Collections.Generic;
using iText.Commons.Actions.Data;

namespace iText.Commons.Actions {
    /// <summary>
    /// A product event that names the statistics it feeds and makes an aggregator for each name.
    /// </summary>
    public abstract class AbstractStatisticsEvent : AbstractProductITextEvent {
        protected AbstractStatisticsEvent(ProductData productData) : base(productData) {
        }

        /// <summary>Returns null: the base event knows no statistics.</summary>
        public virtual AbstractStatisticsAggregator CreateStatisticsAggregatorFromName(String statisticsName) {
            return null;
        }

        public abstract IList<String> GetStatisticsNames();
    }
}
