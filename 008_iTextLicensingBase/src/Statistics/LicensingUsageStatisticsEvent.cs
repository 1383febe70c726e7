/*
 * Licensing usage event that declares two statistics, license keys and system info, and creates
 * the matching aggregator for each name. The names returned by GetStatisticsNames are the ones
 * CreateStatisticsAggregatorFromName resolves, so both methods must use the same constants.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Actions;
using iText.Commons.Actions.Data;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Statistics {
    /// <summary>Class for transferring usage statistics for products.</summary>
    public sealed class LicensingUsageStatisticsEvent : AbstractStatisticsEvent {
        private const String LICENSE_KEYS_STATISTICS = "licenseKeys";

        private const String SYSTEM_INFO_STATISTICS = "systemInfo";

        public LicensingUsageStatisticsEvent(ProductData productData) : base(productData) {
        }

        public override AbstractStatisticsAggregator CreateStatisticsAggregatorFromName(String statisticsName) {
            if (LICENSE_KEYS_STATISTICS.Equals(statisticsName)) {
                return new LicenseKeysStatisticsAggregator();
            }
            if (SYSTEM_INFO_STATISTICS.Equals(statisticsName)) {
                return new SystemInfoStatisticsAggregator();
            }
            // Names other than the two declared here are left to the base class.
            return base.CreateStatisticsAggregatorFromName(statisticsName);
        }

        public override IList<String> GetStatisticsNames() {
            return JavaUtil.ArraysAsList(LICENSE_KEYS_STATISTICS, SYSTEM_INFO_STATISTICS);
        }
    }
}
