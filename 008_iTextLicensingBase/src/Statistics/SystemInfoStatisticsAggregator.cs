/*
 * Aggregator that, on each licensing usage statistics event, records the current system info
 * string capped at 128 characters; other events are ignored, and merging takes the other
 * aggregator's value.
 */
using System;
using iText.Commons.Actions;
using iText.Licensing.Base.Util;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Statistics {
internal sealed class SystemInfoStatisticsAggregator : AbstractStatisticsAggregator {
    private const int SYSTEM_INFO_MAX_ALLOWED_LENGTH = 128;

    private volatile String systemInfo;

    public override void Aggregate(AbstractStatisticsEvent @event) {
        if (!(@event is LicensingUsageStatisticsEvent)) {
            return;
        }
        this.systemInfo = EnsureSystemInfoBounded(PortingUtils.GetSystemInfo());
    }

    public override Object RetrieveAggregation() {
        return this.systemInfo;
    }

    public override void Merge(AbstractStatisticsAggregator aggregator) {
        if (!(aggregator is SystemInfoStatisticsAggregator)) {
            return;
        }
        this.systemInfo = ((SystemInfoStatisticsAggregator)aggregator).systemInfo;
    }

    /// <summary>
    /// Null passes through; a 200-character string becomes its first 128 characters, while one of
    /// 128 or fewer characters is returned unchanged.
    /// </summary>
    internal static String EnsureSystemInfoBounded(String originalValue) {
        if (originalValue != null && originalValue.Length > SYSTEM_INFO_MAX_ALLOWED_LENGTH) {
            return originalValue.JSubstring(0, SYSTEM_INFO_MAX_ALLOWED_LENGTH);
        }
        return originalValue;
    }
}
}
