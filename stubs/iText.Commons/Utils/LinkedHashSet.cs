// Stand-in for iText.Commons (not served by any registry here): the insertion-ordered set 008 uses.
using System.Collections;
using System.Collections.Generic;

namespace iText.Commons.Utils {
    /// <summary>A set that enumerates its items in the order they were first added.</summary>
    public class LinkedHashSet<TKey> : ICollection<TKey> {
        private readonly HashSet<TKey> set = new HashSet<TKey>();
        private readonly List<TKey> order = new List<TKey>();

        public int Count {
            get { return set.Count; }
        }

        public bool IsReadOnly {
            get { return false; }
        }

        public void Add(TKey item) {
            if (set.Add(item)) {
                order.Add(item);
            }
        }

        public void Clear() {
            set.Clear();
            order.Clear();
        }

        public bool Contains(TKey item) {
            return set.Contains(item);
        }

        public void CopyTo(TKey[] array, int arrayIndex) {
            order.CopyTo(array, arrayIndex);
        }

        public bool Remove(TKey item) {
            return set.Remove(item) && order.Remove(item);
        }

        public IEnumerator<TKey> GetEnumerator() {
            return order.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
