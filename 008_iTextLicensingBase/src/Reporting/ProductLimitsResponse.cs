/*
 * Holds the licence server's answer in a form that Newtonsoft.Json can read and write. The getters
 * only hand out data and never let callers change the stored limits.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Utils;
using Newtonsoft.Json;

namespace iText.Licensing.Base.Reporting {
    /// <summary>
    /// The licence server's answer to a ProductLimitsRequest: the events left per event type for a
    /// licence key and product.
    /// </summary>
    public sealed class ProductLimitsResponse {
        /// <summary>
        /// Newtonsoft.Json reads and writes these private fields under the quoted JSON names.
        /// </summary>
        [JsonProperty("licenseKey")]
        private readonly String licenseKey;
        [JsonProperty("productName")]
        private readonly String productName;
        [JsonProperty("limits")]
        private readonly IDictionary<String, long?> limits;

        public ProductLimitsResponse(String licenseKey, String productName, IDictionary<String, long?> limits) {
            this.licenseKey = licenseKey;
            this.productName = productName;
            // The limits are copied, so later changes to the caller's map do not show here. A null
            // map becomes an empty one, so GetLimits never returns null.
            this.limits = limits == null ? new LinkedDictionary<String, long?>() : new LinkedDictionary<String, long?>(limits);
        }

        public String GetLicenseKey() {
            return licenseKey;
        }

        public String GetProductName() {
            return productName;
        }

        public IDictionary<String, long?> GetLimits() {
            // This is a read-only view over the internal copy, so callers can read the limits but
            // not change them.
            return JavaCollectionsUtil.UnmodifiableMap(limits);
        }
    }
}
