/*
 * JSON envelope for one report line: the records under "data" and, under "hash", the hash of the
 * preceding line, which chains the lines together.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace iText.Licensing.Base.Reporting
{
    public sealed class DataWithHash<T>
    {
        [JsonPropertyAttribute("data")]
        private readonly IList<T> data;
        [JsonPropertyAttribute("hash")]
        private readonly String hash;

        public DataWithHash(IList <T> data, String hash){
            this.data = data;
            this.hash = hash;
        }

        public IList<T> GetData() {
            return data;
        }

        public String GetHash() {
            return hash;
        }
    }
}
