/*
 * Bundles what is known about one loaded license: the product, its expiration time, the license
 * type and the event limits. Instances are built once and only read through getters. Equals and
 * GetHashCode cover all four parts, so equal license data gives equal objects and equal hashes.
 */
using System;

namespace iText.Licensing.Base.Info {
    /// <summary>Class that holds the information about license.</summary>
    public class LicenseInfo {
        /// <summary>
        /// Limits per event type for this license. It may be null, which Equals and GetHashCode
        /// both allow for.
        /// </summary>
        private readonly EventsLimitInfo eventsLimitInfo;
        private readonly string product;
        private readonly DateTime expire;
        private readonly LicenceTypeInfo type;

//\cond DO_NOT_DOCUMENT
        public LicenseInfo(string product, DateTime expire, LicenceTypeInfo licenseType, EventsLimitInfo eventsLimitInfo) {
            this.product = product;
            this.expire = expire;
            this.eventsLimitInfo = eventsLimitInfo;
            type = licenseType;
        }
//\endcond

        /// <summary>Getter for the event limit info.</summary>
        /// <returns>the limit info.</returns>
        public virtual EventsLimitInfo GetLimitsInfo () {
            return eventsLimitInfo;
        }

        /// <summary>Getter for the product.</summary>
        /// <returns>the product.</returns>
        public virtual String GetProduct() {
            return this.product;
        }

        /// <summary>Getter for the expire date.</summary>
        /// <returns>the expire date.</returns>
        public virtual DateTime GetExpire() {
            return this.expire;
        }

        /// <summary>Getter for the license type.</summary>
        /// <returns>the license type.</returns>
        public virtual LicenceTypeInfo GetLicenseType() {
            return this.type;
        }

//\cond DO_NOT_DOCUMENT
        public override bool Equals(object o) {
            if (this == o) {
                return true;
            }

            if (o == null || GetType() != o.GetType()) {
                return false;
            }

            LicenseInfo that = (LicenseInfo)o;

            // A null part equals only a null part. Limits are compared through
            // EventsLimitInfo.Equals, which checks both its table and its default limit.
            if (eventsLimitInfo == null ? that.eventsLimitInfo != null : !eventsLimitInfo.Equals(that.eventsLimitInfo)) {
                return false;
            }
            if (product == null ? that.product != null : !product.Equals(that.product)) {
                return false;
            }
            if (expire == null ? that.expire != null : !expire.Equals(that.expire)) {
                return false;
            }
            return type == that.type;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public override int GetHashCode() {
            int result;
            // Uses the same 31-multiplier scheme as the other info classes, in the field order
            // events limits, product, expire, type. Reordering these lines changes every hash
            // value but does not change equality.
            result = eventsLimitInfo != null ? eventsLimitInfo.GetHashCode() : 0;
            result = 31 * result + (product != null ? product.GetHashCode() : 0);
            result = 31 * result + (expire != null ? expire.GetHashCode() : 0);
            result = 31 * result + (type != null ? type.GetHashCode() : 0);
            return result;
        }
//\endcond
    }
}
