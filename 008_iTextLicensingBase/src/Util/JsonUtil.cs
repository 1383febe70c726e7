using System;
using Newtonsoft.Json;

namespace iText.Licensing.Base.Util {
    /// <summary>JSON through Newtonsoft.Json: objects write their [JsonProperty] fields.</summary>
    public sealed class JsonUtil {
        private JsonUtil() {
        }

        /// <summary>Indented JSON of the value.</summary>
        public static String SerializeToString(Object value) {
            return JsonConvert.SerializeObject(value, Formatting.Indented);
        }

        /// <summary>JSON of the value without any formatting whitespace.</summary>
        public static String SerializeToMinimalString(Object value) {
            return JsonConvert.SerializeObject(value, Formatting.None);
        }

        /// <summary>The value the JSON text holds; malformed text throws a JsonException.</summary>
        public static T DeserializeFromString<T>(String json) {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
