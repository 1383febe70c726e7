namespace iText.Licensing.Base.Util {
    /// <summary>Utility class for arrays.</summary>
    public sealed class ArraysUtil {
        private ArraysUtil() {
        }

        /// <summary>Checks if two arrays are equal, i.e.</summary>
        /// <remarks>
        /// Checks if two arrays are equal, i.e. if they have the same length and all corresponding elements are equal.
        /// If both arrays are null, they are considered equal.
        /// If one of the arrays is null, they are considered not equal.
        /// </remarks>
        /// <param name="array1">the first array to compare</param>
        /// <param name="array2">the second array to compare</param>
        /// <returns>true if the arrays are equal, false otherwise</returns>
        public static bool Equals<T>(T[] array1, T[] array2) {
            // The reference check also covers the case where both arrays are null.
            if (array1 == array2) {
                return true;
            }
            if (array1 == null || array2 == null) {
                return false;
            }
            if (array1.Length != array2.Length) {
                return false;
            }
            for (int i = 0; i < array1.Length; i++) {
                // Elements are compared with Equals, so nested arrays are compared by reference,
                // not by content.
                if (!(array1[i] == null ? array2[i] == null : array1[i].Equals(array2[i]))) {
                    return false;
                }
            }
            return true;
        }
    }
}
