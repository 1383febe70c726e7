using Newtonsoft.Json;

namespace iText.Licensing.Base.Licensefile {
    /// <summary>Class that corresponds to the LicenseVersion object in the license file.</summary>
    public sealed class LicenseVersion {
//\cond DO_NOT_DOCUMENT
        [JsonProperty("major")]
        private readonly int? major;

        /// <summary>
        /// Both fields are nullable, so a version component that is missing from the file is read
        /// as null and not as 0.
        /// </summary>
        [JsonProperty("minor")]
        private readonly int? minor;
//\endcond

        public LicenseVersion(int? major, int? minor) {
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
    }
}
