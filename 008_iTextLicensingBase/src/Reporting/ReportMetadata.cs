/*
 * Newtonsoft.Json builds this object through its marked constructor. All fields except the hash
 * are fixed once the object is made. The hash alone can be replaced later through SetHash.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace iText.Licensing.Base.Reporting {
    /// <summary>The first line of a local report file: who wrote it, when, and the chained hash.</summary>
    public sealed class ReportMetadata {
        [JsonProperty("licensekeyVersion")]
        private readonly String licensekeyVersion;
        [JsonProperty("time")]
        private readonly String time;
        [JsonProperty("sequenceData")]
        private readonly IDictionary<String, Object> sequenceData;
        /// <summary>
        /// This is the only field that is not readonly, so the hash can be filled in or replaced
        /// after construction.
        /// </summary>
        [JsonProperty("hash")]
        private String hash;

        /// <summary>
        /// Newtonsoft.Json matches each constructor parameter to the JSON property with the same
        /// name.
        /// </summary>
        [JsonConstructor]
        public ReportMetadata(String licensekeyVersion, String time, IDictionary<String, Object> sequenceData, String hash) {
            this.licensekeyVersion = licensekeyVersion;
            this.time = time;
            // The map is stored as given, not copied. GetSequenceData hands out this same map, so
            // a change made through either one shows in both.
            this.sequenceData = sequenceData;
            this.hash = hash;
        }

        public String GetLicensekeyVersion() {
            return licensekeyVersion;
        }

        public String GetTime() {
            return time;
        }

        public IDictionary<String, Object> GetSequenceData() {
            return sequenceData;
        }

        public String GetHash() {
            return hash;
        }

        public void SetHash(String hash) {
            this.hash = hash;
        }
    }
}
