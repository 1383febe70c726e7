using Newtonsoft.Json;

namespace iText.Licensing.Base.Licensefile {
    /// <summary>Class that corresponds to the ProductVersion object in the license file.</summary>
    public sealed class ProductVersion {
//\cond DO_NOT_DOCUMENT
        [JsonProperty("major")]
        private readonly int? major;

        [JsonProperty("minor")]
        private readonly int? minor;
//\endcond

        public ProductVersion(int? major, int? minor) {
            this.major = major;
            this.minor = minor;
        }

        /// <summary>Getter for the major field.</summary>
        /// <returns>the major field.</returns>
        public int? GetMajor() {
            return major;
        }

        /// <summary>Getter for the minor field.</summary>
        /// <returns>the minor field.</returns>
        public int? GetMinor() {
            return minor;
        }

//\cond DO_NOT_DOCUMENT
        public override bool Equals(object o) {
            if (this == o) {
                return true;
            }
            if (o == null || GetType() != o.GetType()) {
                return false;
            }

            ProductVersion that = (ProductVersion) o;

            // Two versions with null components are equal, so a version with both parts missing
            // equals another version with both parts missing.
            if (GetMajor() != null? !GetMajor().Equals(that.GetMajor()) : that.GetMajor() != null) {
                return false;
            }
            return GetMinor() != null? GetMinor().Equals(that.GetMinor()) : that.GetMinor() == null;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public override int GetHashCode() {
            int result = GetMajor() != null ? GetMajor().GetHashCode() : 0;
            result = 31 * result + (GetMinor() != null ? GetMinor().GetHashCode() : 0);
            return result;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public ProductVersion Copy() {
            // Both fields are nullable value types, so copying them gives an independent instance.
            return new ProductVersion(major, minor);
        }
//\endcond
    }
}
