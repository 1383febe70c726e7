// Stand-in for iText.Commons (not served by any registry here): the array helpers 008 calls.
using System.Collections.Generic;

namespace iText.Commons.Utils {
    public static class JavaUtil {
        public static IList<T> ArraysAsList<T>(params T[] a) {
            return new List<T>(a);
        }

        /// <summary>31-based hash over the elements in order; null elements count 0.</summary>
        public static int ArraysHashCode<T>(params T[] a) {
            if (a == null) {
                return 0;
            }
            int result = 1;
            foreach (T element in a) {
                result = 31 * result + (element == null ? 0 : element.GetHashCode());
            }
            return result;
        }
    }
}
