/*
 * Rotates a list in place by a number of positions.
 */
using System.Collections.Generic;

namespace Common.ExtensionMethods {
    public static class ListExtensionsMethods {
        /// <summary>
        /// Shift counts equal to Count or larger leave the list unchanged. [1,2,3,4] shifted left
        /// by 1 becomes [2,3,4,1], and shifted right by 1 becomes [4,1,2,3].
        /// </summary>
        public static void ShiftLeft<T>(
            this List<T> list,
            int shifts) {
            if (list.Count <= shifts) {
                return;
            }

            List<T> temp = list.GetRange(shifts, list.Count - shifts);
            temp.AddRange(list.GetRange(0, shifts));
            list.Clear();
            list.AddRange(temp);
        }

        public static void ShiftRight<T>(
            this List<T> list,
            int shifts) {
            if (list.Count <= shifts) {
                return;
            }

            List<T> temp = list.GetRange(list.Count - shifts, shifts);
            temp.AddRange(list.GetRange(0, list.Count - shifts));
            list.Clear();
            list.AddRange(temp);
        }
    }
}
