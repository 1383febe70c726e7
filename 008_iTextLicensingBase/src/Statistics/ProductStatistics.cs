/*
 * Immutable record of one product's aggregated statistics, with its license key, product name and
 * event time, serialized to JSON under the JsonProperty names on the private fields.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Utils;
using iText.Licensing.Base.Exceptions;
using Newtonsoft.Json;

namespace iText.Licensing.Base.Statistics {
    public sealed class ProductStatistics {
        [JsonProperty("licenseKey")]
        private readonly String licenseKey;

        [JsonProperty("productName")]
        private readonly String productName;

        [JsonProperty("statistics")]
        private readonly IDictionary<String, Object> statistics;

        [JsonProperty("eventTime")]
        private readonly String eventTime;

        /// <summary>
        /// The license key may be null, as it is for the license key product's own events, but a
        /// null product name, statistics map or event time throws ArgumentException.
        /// </summary>
        public ProductStatistics(String licenseKey, String productName, IDictionary<String, Object> statistics, String eventTime) {
            this.licenseKey = licenseKey;
            if (productName == null) {
                throw new ArgumentException("Product name can not be null.");
            }
            this.productName = productName;
            if (statistics == null) {
                throw new ArgumentException("Events can not be null.");
            }
            // Copies the map into a new one, so later changes to the caller's map are not seen
            // here; the getter only hands out a read-only view.
            this.statistics = new LinkedDictionary<String, Object>(statistics);
            if (eventTime == null) {
                throw new ArgumentException("Event time can not be null.");
            }
            this.eventTime = eventTime;
        }


        public String GetLicenseKey() {
            return licenseKey;
        }

        public String GetProductName() {
            return productName;
        }

        public IDictionary<String, Object> GetStatistics() {
            return JavaCollectionsUtil.UnmodifiableMap(statistics);
        }

        public String GetEventTime() {
            return eventTime;
        }
    }
}
