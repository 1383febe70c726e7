/*
 * Models the top-level object of a license file: each private field maps to one JSON key through
 * its JsonProperty attribute, and the constructor fills all of them. The limits and configuration
 * dictionaries are copied into sorted dictionaries on construction and copied again by their
 * getters, so callers never hold the stored instance. Equals and GetHashCode cover every field,
 * including the signature. Copy and UnsignedCopy build new instances with fresh nested objects;
 * UnsignedCopy also drops the signature.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using iText.Commons.Utils;
using Newtonsoft.Json;
using iText.Licensing.Base;
using iText.Licensing.Base.Exceptions;

namespace iText.Licensing.Base.Licensefile {
    /// <summary>Class that corresponds to the object in the license file.</summary>
    public sealed class LicenseFile {
//\cond DO_NOT_DOCUMENT
        [JsonProperty("product")]
        private readonly String product;

        /// <summary>
        /// Nested objects such as this one are held by reference, and only Copy replaces them with
        /// fresh instances.
        /// </summary>
        [JsonProperty("licensee")]
        private readonly Licensee licensee;

        /// <summary>
        /// Kept as the raw string; Equals compares it with string.Equals, which is ordinal and
        /// case-sensitive.
        /// </summary>
        [JsonProperty("key")]
        private readonly String key;

        /// <summary>
        /// Dates and grace periods are kept as the raw strings from the file. Nothing in this class
        /// parses or checks them, and Equals compares them as strings.
        /// </summary>
        [JsonProperty("creationDate")]
        private readonly String creationDate;

        [JsonProperty("expirationDate")]
        private readonly String expirationDate;

        /// <summary>
        /// Nullable enums stay null when no value is given. Equals compares them with the lifted !=
        /// operator, under which two nulls are equal and null never equals a set value.
        /// </summary>
        [JsonProperty("onExpiration")]
        private readonly OnExpirationStrategy? onExpiration;

        [JsonProperty("gracePeriod")]
        private readonly String gracePeriod;

        [JsonProperty("platform")]
        private readonly Platform? platform;

        [JsonProperty("licenseType")]
        private readonly LicenseType? licenseType;

        [JsonProperty("deploymentType")]
        private readonly DeploymentType? deploymentType;

        [JsonProperty("productVersion")]
        private readonly ProductVersion productVersion;

        /// <summary>
        /// After construction this is either null or a SortedDictionary owned by this instance,
        /// ordered by key with the default string comparer.
        /// </summary>
        [JsonProperty("limits")]
        private readonly IDictionary<String, Limit> limits;

        /// <summary>
        /// Held by reference. EventReporting copies its own array, so the reporting types behind
        /// this field cannot be changed from outside.
        /// </summary>
        [JsonProperty("eventReporting")]
        private readonly EventReporting eventReporting;

        [JsonProperty("producerLine")]
        private readonly String producerLine;

        [JsonProperty("comment")]
        private readonly String comment;

        [JsonProperty("licenseVersion")]
        private readonly String licenseVersion;

        /// <summary>
        /// Follows the same ownership rule as limits: it is either a private sorted copy or null.
        /// </summary>
        [JsonProperty("configuration")]
        private readonly IDictionary<String, String> configuration;

        [JsonProperty("sendStatistics")]
        private readonly SendStatistics? sendStatistics;

        /// <summary>
        /// The only field that UnsignedCopy leaves out. It takes part in Equals and GetHashCode
        /// like every other field, so a signed instance and its unsigned copy compare equal only
        /// when the signature is null.
        /// </summary>
        [JsonProperty("signature")]
        private readonly string signature;
//\endcond

        public LicenseFile(string product, Licensee licensee, string key, string creationDate, string expirationDate, OnExpirationStrategy? onExpiration, string gracePeriod, Platform? platform, LicenseType? licenseType, DeploymentType? deploymentType, ProductVersion productVersion, IDictionary<string, Limit> limits, EventReporting eventReporting, string producerLine, string comment, string licenseVersion, IDictionary<string, string> configuration, SendStatistics? sendStatistics, string signature) {
            this.product = product;
            this.licensee = licensee;
            this.key = key;
            this.creationDate = creationDate;
            this.expirationDate = expirationDate;
            this.onExpiration = onExpiration;
            this.gracePeriod = gracePeriod;
            this.platform = platform;
            this.licenseType = licenseType;
            this.deploymentType = deploymentType;
            this.productVersion = productVersion;
            this.sendStatistics = sendStatistics;
            // Copying into a SortedDictionary makes the key order independent of the dictionary
            // the caller passed and detaches this instance from later changes to it. The Limit
            // values themselves are shared, not copied.
            if (limits != null)
            {
                this.limits = new SortedDictionary<string, Limit>(limits);
            }
            else
            {
                // Null stays null instead of becoming an empty map, so GetLimits returns null
                // rather than an empty dictionary when no limits were given.
                this.limits = null;
            }
            this.eventReporting = eventReporting;
            this.producerLine = producerLine;
            this.comment = comment;
            this.licenseVersion = licenseVersion;
            if (configuration != null)
            {
                this.configuration = new SortedDictionary<String, String>(configuration);
            }
            else
            {
                this.configuration = null;
            }
            this.signature = signature;
        }

        /// <summary>Getter for the product field.</summary>
        /// <returns>the product field.</returns>
        public string GetProduct() {
            return product;
        }

        /// <summary>Getter for the licensee field.</summary>
        /// <returns>the licensee field.</returns>
        public Licensee GetLicensee() {
            return licensee;
        }

        /// <summary>Getter for the key field.</summary>
        /// <returns>the key field.</returns>
        public string GetKey() {
            return key;
        }

        /// <summary>Getter for the creation date.</summary>
        /// <returns>the creation date.</returns>
        public string GetCreationDate() {
            return creationDate;
        }

        /// <summary>Getter for the expiration date.</summary>
        /// <returns>the expiration date.</returns>
        public string GetExpirationDate() {
            return expirationDate;
        }

        /// <summary>Getter for the license expiration strategy.</summary>
        /// <returns>the license expiration strategy.</returns>
        public OnExpirationStrategy? GetOnExpiration() {
            return onExpiration;
        }

        /// <summary>Getter for the grace period</summary>
        /// <returns>the grace period</returns>
        public string GetGracePeriod() {
            return gracePeriod;
        }

        /// <summary>Getter for the license platform.</summary>
        /// <returns>the license platform.</returns>
        public Platform? GetPlatform() {
            return platform;
        }

        /// <summary>Getter for the license type</summary>
        /// <returns>the license type.</returns>
        public LicenseType? GetLicenseType() {
            return licenseType;
        }

        /// <summary>Getter for the deployment type.</summary>
        /// <returns>the deployment type.</returns>
        public DeploymentType? GetDeploymentType() {
            return deploymentType;
        }

        /// <summary>Getter for the product version.</summary>
        /// <returns>the product version.</returns>
        public ProductVersion GetProductVersion() {
            return productVersion;
        }

        /// <summary>Getter for the limits</summary>
        /// <returns>the limits.</returns>
        public IDictionary<string, Limit> GetLimits() {
            // Each call returns a new sorted dictionary, so adding or removing entries in the
            // result leaves this instance unchanged. The Limit objects inside are the same
            // instances that are stored here.
            if (limits == null) {
                return null;
            }
            return new SortedDictionary<string, Limit>(limits);
        }

        /// <summary>Getter for the event reporting object.</summary>
        /// <returns>the event reporting object.</returns>
        public EventReporting GetEventReporting() {
            return eventReporting;
        }

        /// <summary>Getter for the producer line.</summary>
        /// <returns>the producer line.</returns>
        public string GetProducerLine() {
            return producerLine;
        }

        /// <summary>Getter for the comment.</summary>
        /// <returns>the comment.</returns>
        public string GetComment() {
            return comment;
        }

        /// <summary>Getter for the license version.</summary>
        /// <returns>the license version.</returns>
        public string GetLicenseVersion() {
            return licenseVersion;
        }

        /// <summary>Getter for the send statistics object.</summary>
        /// <returns>the send statistics object.</returns>
        public SendStatistics? GetSendStatistics() {
            return sendStatistics;
        }

        /// <summary>Getter for the license configuration.</summary>
        /// <returns>the license configuration.</returns>
        public IDictionary<string, string> GetConfiguration() {
            if (configuration == null) {
                return null;
            }
            // Returns a fresh copy on every call, like GetLimits. Keys and values are strings, so
            // nothing changeable is shared with the result.
            return new SortedDictionary<string, string>(configuration);
        }

        /// <summary>Getter for the signature of license file.</summary>
        /// <returns>the signature.</returns>
        public string GetSignature() {
            return signature;
        }

//\cond DO_NOT_DOCUMENT
        public override bool Equals(object o) {
            if (this == o) {
                return true;
            }
            if (o == null || GetType() != o.GetType()) {
                return false;
            }

            LicenseFile that = (LicenseFile) o;

            // Reference fields follow one pattern: a null on this side equals only a null on the
            // other side; otherwise the value's own Equals decides.
            if (GetProduct() != null? !GetProduct().Equals(that.GetProduct()) : that.GetProduct() != null) {
                return false;
            }
            if (GetLicensee() != null? !GetLicensee().Equals(that.GetLicensee()) : that.GetLicensee() != null) {
                return false;
            }
            if (GetKey() != null? !GetKey().Equals(that.GetKey()) : that.GetKey() != null) {
                return false;
            }
            if (GetCreationDate() != null? !GetCreationDate().Equals(that.GetCreationDate()) : that.GetCreationDate() != null) {
                return false;
            }
            if (GetExpirationDate() != null? !GetExpirationDate().Equals(that.GetExpirationDate()) : that.GetExpirationDate() != null) {
                return false;
            }
            if (GetOnExpiration() != that.GetOnExpiration()) {
                return false;
            }
            if (GetGracePeriod() != null? !GetGracePeriod().Equals(that.GetGracePeriod()) : that.GetGracePeriod() != null) {
                return false;
            }
            if (GetPlatform() != that.GetPlatform()) {
                return false;
            }
            if (GetLicenseType() != that.GetLicenseType()) {
                return false;
            }
            if (GetDeploymentType() != that.GetDeploymentType()) {
                return false;
            }
            if (GetSendStatistics() != that.GetSendStatistics()) {
                return false;
            }
            if (GetProductVersion() != null? !GetProductVersion().Equals(that.GetProductVersion()) : that.GetProductVersion() != null) {
                return false;
            }
            // GetLimits and GetConfiguration build new copies for both sides on each call, so
            // every Equals call allocates four dictionaries before MapUtil.Equals compares them.
            if (!MapUtil.Equals<String, Limit>(GetLimits(), that.GetLimits())) {
                return false;
            }
            if (GetEventReporting() != null? !GetEventReporting().Equals(that.GetEventReporting()) : that.GetEventReporting() != null) {
                return false;
            }
            if (GetProducerLine() != null? !GetProducerLine().Equals(that.GetProducerLine()) : that.GetProducerLine() != null) {
                return false;
            }
            if (GetComment() != null? !GetComment().Equals(that.GetComment()) : that.GetComment() != null) {
                return false;
            }
            if (GetLicenseVersion() != null? !GetLicenseVersion().Equals(that.GetLicenseVersion()) : that.GetLicenseVersion() != null) {
                return false;
            }
            if (!MapUtil.Equals<String, String>(GetConfiguration(), that.GetConfiguration())) {
                return false;
            }
            return GetSignature() != null? GetSignature().Equals(that.GetSignature()) : that.GetSignature() == null;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public override int GetHashCode() {
            // The hash is built field by field as result = 31 * result + fieldHash, with 0 for any
            // null field. For example, a product hash of 10 and a licensee hash of 4 give 31 * 10
            // + 4 = 314 before the key is folded in. The int arithmetic wraps on overflow in C#'s
            // default unchecked context.
            int result = GetProduct() != null ? GetProduct().GetHashCode() : 0;
            result = 31 * result + (GetLicensee() != null ? GetLicensee().GetHashCode() : 0);
            result = 31 * result + (GetKey() != null ? GetKey().GetHashCode() : 0);
            result = 31 * result + (GetCreationDate() != null ? GetCreationDate().GetHashCode() : 0);
            result = 31 * result + (GetExpirationDate() != null ? GetExpirationDate().GetHashCode() : 0);
            result = 31 * result + (GetOnExpiration() == null ? 0 : GetOnExpiration().GetHashCode());
            result = 31 * result + (GetGracePeriod() != null ? GetGracePeriod().GetHashCode() : 0);
            result = 31 * result + (GetPlatform() == null ? 0 : GetPlatform().GetHashCode());
            result = 31 * result + (GetLicenseType() == null ? 0 : GetLicenseType().GetHashCode());
            result = 31 * result + (GetDeploymentType() == null ? 0 : GetDeploymentType().GetHashCode());
            result = 31 * result + (GetProductVersion() != null ? GetProductVersion().GetHashCode() : 0);
            // Dictionaries are hashed with MapUtil.GetHashCode on the fresh copy each getter
            // returns, the same helper family that Equals uses through MapUtil.Equals.
            result = 31 * result + (GetLimits() != null ? MapUtil.GetHashCode(GetLimits()) : 0);
            result = 31 * result + (GetEventReporting() != null ? GetEventReporting().GetHashCode() : 0);
            result = 31 * result + (GetProducerLine() != null ? GetProducerLine().GetHashCode() : 0);
            result = 31 * result + (GetComment() != null ? GetComment().GetHashCode() : 0);
            result = 31 * result + (GetLicenseVersion() != null ? GetLicenseVersion().GetHashCode() : 0);
            result = 31 * result + (GetConfiguration() != null ? MapUtil.GetHashCode(GetConfiguration()) : 0);
            result = 31 * result + (GetSendStatistics() == null ? 0 : GetSendStatistics().GetHashCode());
            result = 31 * result + (GetSignature() != null ? GetSignature().GetHashCode() : 0);
            return result;
        }
//\endcond

        /// <summary>Creates a copy of the LicenseFile.</summary>
        /// <returns>A copy of the LicenseFile.</returns>
        public LicenseFile Copy() {
            // Keeps the signature, so the result carries every field of this instance, with nested
            // objects replaced by new ones.
            return Copy(true);
        }

        /// <summary>Creates an unsigned copy of the LicenseFile.</summary>
        /// <returns>An unsigned copy of the LicenseFile.</returns>
        public LicenseFile UnsignedCopy() {
            // Works the same way as Copy, except that the signature of the new instance is null.
            return Copy(false);
        }

        private LicenseFile Copy(bool signed) {
            // Limits are rebuilt entry by entry so that each Limit is a new object, and a null
            // value stays null instead of failing on Copy(). The constructor then copies this
            // dictionary once more into its own sorted dictionary.
            IDictionary<string, Limit> copyLimits = null;
            if (limits != null) {
                copyLimits = new SortedDictionary<string, Limit>();
                foreach (KeyValuePair<string, Limit> entry in limits) {
                    copyLimits.Put(entry.Key, entry.Value == null ? null : entry.Value.Copy());
                }
            }
            // Strings, nullable enums and configuration are passed as they are: strings and enums
            // are immutable, and the constructor copies configuration itself. Licensee, product
            // version and event reporting are rebuilt through their own Copy methods when they are
            // not null.
            return new LicenseFile(product, licensee == null ? null : licensee.Copy(), key, creationDate, expirationDate,
                onExpiration, gracePeriod, platform, licenseType, deploymentType,
                productVersion == null ? null : productVersion.Copy(), copyLimits,
                eventReporting == null ? null : eventReporting.Copy(), producerLine, comment, licenseVersion,
                configuration, sendStatistics, signed ? signature : null);
        }

    }
}
