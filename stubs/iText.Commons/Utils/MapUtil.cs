// Stand-in for iText.Commons (not served by any registry here): the map helpers 008 calls.
using System;
using System.Collections.Generic;

namespace iText.Commons.Utils {
    public static class MapUtil {
        /// <summary>Same keys with equal values; two null maps are equal.</summary>
        public static bool Equals<K, V>(IDictionary<K, V> m1, IDictionary<K, V> m2) {
            if (m1 == m2) {
                return true;
            }
            if (m1 == null || m2 == null || m1.Count != m2.Count) {
                return false;
            }
            foreach (KeyValuePair<K, V> entry in m1) {
                if (!m2.TryGetValue(entry.Key, out V other) || !Object.Equals(entry.Value, other)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Sum of the entries' hashes, so the order of the entries does not matter.</summary>
        public static int GetHashCode<K, V>(IDictionary<K, V> m1) {
            if (m1 == null) {
                return 0;
            }
            int hash = 0;
            foreach (KeyValuePair<K, V> entry in m1) {
                hash += (entry.Key == null ? 0 : entry.Key.GetHashCode()) ^ (entry.Value == null ? 0 : entry.Value.GetHashCode());
            }
            return hash;
        }

        /// <summary>Puts every entry of source into destination; a key in both gets valuesMerger(old, new).</summary>
        public static void Merge<K, V>(IDictionary<K, V> destination, IDictionary<K, V> source, Func<V, V, V> valuesMerger) {
            if (destination == source) {
                return;
            }
            foreach (KeyValuePair<K, V> entry in source) {
                if (destination.TryGetValue(entry.Key, out V existing)) {
                    destination[entry.Key] = valuesMerger(existing, entry.Value);
                }
                else {
                    destination[entry.Key] = entry.Value;
                }
            }
        }
    }
}
