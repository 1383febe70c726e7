using System;
using System.Collections.Generic;
using iText.Commons.Utils;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base.Reporting.Volume {
    /// <summary>Builds the usage reports sent to the licence server.</summary>
    internal sealed class VolumeDataAggregator {
        /// <summary>Key and product of the health-check report, which counts no events.</summary>
        internal const String HEALTH_CHECK_KEY = "health-check";

        private VolumeDataAggregator() {
        }

        /// <summary>A report with no events, written to see whether the server takes reports at all.</summary>
        internal static IList<ProductUsage> CreateHealthCheckUsage(String time) {
            return JavaCollectionsUtil.SingletonList(new ProductUsage(HEALTH_CHECK_KEY, HEALTH_CHECK_KEY,
                new Dictionary<String, long?>(), time));
        }

        internal static String GetCurrentTimeForSendUsage() {
            return PortingUtils.GetUtcTimestamp(SystemUtil.GetRelativeTimeMillis());
        }
    }
}
