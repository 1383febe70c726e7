/*
 * Static helpers that build lists and read-only dictionaries. The class has a private constructor
 * and cannot be created.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace iText.Licensing.Base.Util {
    /// <summary>Collection helpers.</summary>
    public sealed class CollectionUtil {
        private CollectionUtil() {
        }

        public static IList<T> AsList<T>(params T[] items) {
            // The items are copied into a new list that callers can change, independent of the
            // array.
            return new List<T>(items);
        }

        /// <summary>A read-only view: later changes of the map show through it.</summary>
        public static IDictionary<K, V> UnmodifiableMap<K, V>(IDictionary<K, V> map) {
            return new ReadOnlyDictionary<K, V>(map);
        }

        public static IDictionary<K, V> EmptyMap<K, V>() {
            // Wraps a new empty dictionary that nothing else references, so the result stays
            // empty.
            return new ReadOnlyDictionary<K, V>(new Dictionary<K, V>());
        }
    }
}
