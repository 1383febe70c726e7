// Stand-in for iText.Commons (not served by any registry here): the collection helpers 008 calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace iText.Commons.Utils {
    public static class JavaCollectionsUtil {
        public static IList<T> EmptyList<T>() {
            return new ReadOnlyCollection<T>(new List<T>());
        }

        public static IList<T> SingletonList<T>(T o) {
            return new ReadOnlyCollection<T>(new List<T> { o });
        }

        /// <summary>A read-only view: later changes of the map show through it.</summary>
        public static IDictionary<TKey, TValue> UnmodifiableMap<TKey, TValue>(IDictionary<TKey, TValue> dict) {
            return new ReadOnlyDictionary<TKey, TValue>(dict);
        }

        public static ISet<T> UnmodifiableSet<T>(ISet<T> set) {
            return new ReadOnlySet<T>(set);
        }
    }
}
