/*
 * An immutable value sent to the license server, holding a license key, a product name and the
 * event limits for that product; the JsonProperty names fix the field names when it is serialized.
 * The constructor rejects nulls and copies the limits, and GetLimits hands out only a read-only
 * view, so a request cannot change after it is built. Equality and hash code depend on all three
 * values, so requests with the same key, product and limits compare equal.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Utils;
using Newtonsoft.Json;

namespace iText.Licensing.Base.Reporting {
    /// <summary>
    /// Class containing event amount limits
    /// that should be received from a remote server.
    /// Contains information, that is only necessary for
    /// connection to remote license server.
    /// </summary>
    public sealed class ProductLimitsRequest {
        [JsonProperty("licenseKey")]
        private readonly String licenseKey;
        [JsonProperty("productName")]
        private readonly String productName;
        [JsonProperty("limits")]
        private readonly IDictionary<String, long?> limits;

        /// <summary>
        /// Each argument is checked before it is stored, so the first null found throws
        /// ArgumentException, in the order key, then product name, then limits.
        /// </summary>
        public ProductLimitsRequest(String licenseKey, String productName, IDictionary<String, long?> limits) {
            if (licenseKey == null) {
                throw new ArgumentException("License file key can not be null.");
            }
            this.licenseKey = licenseKey;
            if (productName == null) {
                throw new ArgumentException("Product name can not be null.");
            }
            this.productName = productName;
            if (limits == null) {
                throw new ArgumentException("Limits can not be null.");
            }

            // The limits are copied into an insertion-ordered dictionary, so later changes to the
            // caller's map do not reach this request.
            this.limits = new LinkedDictionary<String, long?>();
            foreach (var entry in limits) {
                this.limits.Put(entry.Key, entry.Value);
            }
        }

        public String GetLicenseKey() {
            return licenseKey;
        }

        public String GetProductName() {
            return productName;
        }

        /// <returns>
        /// immutable map of limits for a license key request
        /// </returns>
        public IDictionary<string, long?> GetLimits() {
            return JavaCollectionsUtil.UnmodifiableMap(limits);
        }

        /// <summary>
        /// Requires the exact same runtime type, then compares key, product name and limits by
        /// value.
        /// </summary>
        public override bool Equals(Object o) {
            if (this == o) {
                return true;
            }
            if (o == null || GetType() != o.GetType()) {
                return false;
            }
            ProductLimitsRequest limitsRequest = (ProductLimitsRequest) o;
            return Object.Equals(licenseKey, limitsRequest.licenseKey) &&
                    Object.Equals(productName, limitsRequest.productName) &&
                   MapUtil.Equals(limits, limitsRequest.limits);
        }

        public override int GetHashCode() {
            // Hashes the key and product name together, then mixes in the limits map's hash with
            // the multiplier 31, so equal requests always get equal hash codes.
            var hash = JavaUtil.ArraysHashCode(new String[] { licenseKey, productName });
            hash = (hash * 31) + (limits == null ? 0 : MapUtil.GetHashCode(limits));
            return hash;
        }
    }
}
