/*
 * Holds one usage report in a form that Newtonsoft.Json can read and write. The constructor takes
 * a defensive copy of the event counts. The getters return the key, product and time as given, and
 * a read-only view of the events.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Utils;
using Newtonsoft.Json;

namespace iText.Licensing.Base.Reporting.Volume {
    /// <summary>A usage report: how many events of each type a product used under a licence key.</summary>
    public sealed class ProductUsage {
        /// <summary>
        /// Newtonsoft.Json reads and writes these private fields under the quoted JSON names.
        /// </summary>
        [JsonProperty("licenseKey")]
        private readonly String licenseKey;
        [JsonProperty("productName")]
        private readonly String productName;
        [JsonProperty("events")]
        private readonly IDictionary<String, long?> events;
        /// <summary>
        /// The event time is kept as the string it was given, and no format is checked here.
        /// </summary>
        [JsonProperty("eventTime")]
        private readonly String eventTime;

        public ProductUsage(String licenseKey, String productName, IDictionary<String, long?> events, String eventTime) {
            this.licenseKey = licenseKey;
            this.productName = productName;
            // The events are copied, so later changes to the caller's map do not show in the
            // report. A null map becomes an empty one.
            this.events = events == null ? new LinkedDictionary<String, long?>() : new LinkedDictionary<String, long?>(events);
            this.eventTime = eventTime;
        }

        public String GetLicenseKey() {
            return licenseKey;
        }

        public String GetProductName() {
            return productName;
        }

        public IDictionary<String, long?> GetEvents() {
            // The read-only view keeps report recipients from changing the stored counts.
            return JavaCollectionsUtil.UnmodifiableMap(events);
        }

        public String GetEventTime() {
            return eventTime;
        }
    }
}
