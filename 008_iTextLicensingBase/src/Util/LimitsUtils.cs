using System;
using System.Collections.Generic;
using iText.Commons.Utils;
using iText.Licensing.Base.Info;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Reporting;

namespace iText.Licensing.Base.Util {
    /// <summary>Turns the limits of a licence file into requests to the server and into limit info.</summary>
    internal sealed class LimitsUtils {
        private LimitsUtils() {
        }

        /// <summary>
        /// The volume limits of the file (event type to initial limit), or null when it has none,
        /// so that no request is made for it.
        /// </summary>
        internal static ProductLimitsRequest PrepareLeftLimitsRequest(LicenseFile licenseFile) {
            IDictionary<String, long?> limits = new LinkedDictionary<String, long?>();
            IDictionary<String, Limit> fileLimits = licenseFile.GetLimits();
            if (fileLimits != null) {
                foreach (KeyValuePair<String, Limit> entry in fileLimits) {
                    if (entry.Value != null && LimitType.volume == entry.Value.GetLimitType()
                        && entry.Value.GetInitialLimit() != null) {
                        limits.Put(entry.Key, entry.Value.GetInitialLimit());
                    }
                }
            }
            if (limits.IsEmpty() || licenseFile.GetKey() == null) {
                return null;
            }
            return new ProductLimitsRequest(licenseFile.GetKey(), licenseFile.GetProduct(), limits);
        }

        /// <summary>The server's remaining events, for the event types the licence file limits.</summary>
        internal static IDictionary<String, long?> GetActualLimits(LicenseFile licenseFile, ProductLimitsResponse response) {
            IDictionary<String, long?> actualLimits = new Dictionary<String, long?>();
            IDictionary<String, Limit> fileLimits = licenseFile.GetLimits();
            foreach (KeyValuePair<String, long?> entry in response.GetLimits()) {
                if (entry.Value != null && fileLimits != null
                    && (fileLimits.ContainsKey(entry.Key) || fileLimits.ContainsKey(Limit.DEFAULT_EVENT_TYPE_KEY))) {
                    actualLimits.Put(entry.Key, entry.Value);
                }
            }
            return actualLimits;
        }

        /// <summary>
        /// Limit info per event type of the volume limits; the remaining volume is the server's
        /// figure where it gave one, else the initial limit. The "default" entry is the default limit.
        /// </summary>
        internal static EventsLimitInfo CreateLimitsInfo(LicenseFile licenseFile, IDictionary<String, long?> leftLimits) {
            IDictionary<String, LimitInfo> eventLimits = new Dictionary<String, LimitInfo>();
            LimitInfo defaultLimit = null;
            foreach (KeyValuePair<String, Limit> entry in licenseFile.GetLimits()) {
                if (entry.Value == null || LimitType.volume != entry.Value.GetLimitType() || entry.Value.GetInitialLimit() == null) {
                    continue;
                }
                long total = entry.Value.GetInitialLimit().Value;
                long? left = leftLimits == null ? null : leftLimits.Get(entry.Key);
                LimitInfo limitInfo = new LimitInfo(LimitInfoType.VOLUME, total, left ?? total);
                if (Limit.DEFAULT_EVENT_TYPE_KEY.Equals(entry.Key)) {
                    defaultLimit = limitInfo;
                }
                else {
                    eventLimits.Put(entry.Key, limitInfo);
                }
            }
            return new EventsLimitInfo(defaultLimit, eventLimits);
        }
    }
}
