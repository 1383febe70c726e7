/*
 * Removes from a list, in place, every element that equals any element of a second sequence, and
 * returns the same list instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods
{
    public static class EquatableExtensionMethods
    {
        public static IList<T> RemoveEquatables<T>(this IList<T> listToRemoveFrom, IEnumerable<T> toRemove)
            where T : IEquatable<T>
        {
            var toRemoveList = toRemove.ToList();

            for (int i = 0; i < listToRemoveFrom.Count; i++)
            {
                if (toRemoveList.Any(x => x.Equals(listToRemoveFrom[i])))
                {
                    // Stepping i back after RemoveAt makes the element that shifts into slot i be
                    // checked next. In [1, 1, 2], removing 1 would otherwise skip the second 1.
                    listToRemoveFrom.RemoveAt(i--);
                }
            }

            return listToRemoveFrom;
        }
    }
}
