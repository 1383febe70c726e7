// Stand-in for iText.Commons (not served by any registry here): the insertion-ordered dictionary 008 uses.
using System.Collections;
using System.Collections.Generic;

namespace iText.Commons.Utils {
    /// <summary>A dictionary that enumerates its entries in the order their keys were first added.</summary>
    public class LinkedDictionary<TKey, TValue> : IDictionary<TKey, TValue> {
        private readonly Dictionary<TKey, TValue> map = new Dictionary<TKey, TValue>();
        private readonly List<TKey> order = new List<TKey>();

        public LinkedDictionary() {
        }

        public LinkedDictionary(IDictionary<TKey, TValue> dictionary) {
            foreach (KeyValuePair<TKey, TValue> entry in dictionary) {
                this[entry.Key] = entry.Value;
            }
        }

        public TValue this[TKey key] {
            get { return map[key]; }
            set {
                if (!map.ContainsKey(key)) {
                    order.Add(key);
                }
                map[key] = value;
            }
        }

        public ICollection<TKey> Keys {
            get { return new List<TKey>(order); }
        }

        public ICollection<TValue> Values {
            get { return order.ConvertAll(k => map[k]); }
        }

        public int Count {
            get { return map.Count; }
        }

        public bool IsReadOnly {
            get { return false; }
        }

        public void Add(TKey key, TValue value) {
            map.Add(key, value);
            order.Add(key);
        }

        public void Add(KeyValuePair<TKey, TValue> item) {
            Add(item.Key, item.Value);
        }

        public void Clear() {
            map.Clear();
            order.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item) {
            return ((ICollection<KeyValuePair<TKey, TValue>>)map).Contains(item);
        }

        public bool ContainsKey(TKey key) {
            return map.ContainsKey(key);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) {
            foreach (KeyValuePair<TKey, TValue> entry in this) {
                array[arrayIndex++] = entry;
            }
        }

        public bool Remove(TKey key) {
            if (map.Remove(key)) {
                order.Remove(key);
                return true;
            }
            return false;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item) {
            return Contains(item) && Remove(item.Key);
        }

        public bool TryGetValue(TKey key, out TValue value) {
            return map.TryGetValue(key, out value);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() {
            foreach (TKey key in order.ToArray()) {
                yield return new KeyValuePair<TKey, TValue>(key, map[key]);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
