/*
 * Extension methods that give strings, collections, streams and dictionaries different call
 * semantics for the licensing code. The substring helpers take an end index instead of a length.
 * The dictionary Get, Put and JRemove helpers return the previous or default value rather than
 * throwing on a missing key. Read returns -1 at end of stream, and the ConditionalWeakTable
 * helpers treat a null value as an absent key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace iText.Licensing.Base {
    internal static class LicenseKeyExtensions {
        /// <summary>
        /// The end index is exclusive: JSubstring("license", 1, 4) calls Substring(1, 3) and gives
        /// "ice".
        /// </summary>
        public static String JSubstring(this String str, int beginIndex, int endIndex) {
            return str.Substring(beginIndex, endIndex - beginIndex);
        }

        public static String JSubstring(this StringBuilder sb, int beginIndex, int endIndex) {
            return sb.ToString(beginIndex, endIndex - beginIndex);
        }

        /// <summary>
        /// Returns the removed value, or default(V) when the key is absent, in which case Remove
        /// changes nothing.
        /// </summary>
        public static V JRemove<K, V>(this IDictionary<K, V> dictionary, K key) {
            V obj;
            dictionary.TryGetValue(key, out obj);
            dictionary.Remove(key);
            return obj;
        }

        public static void AddAll<T>(this ICollection<T> c, IEnumerable<T> collectionToAdd) {
            foreach (T item in collectionToAdd) {
                c.Add(item);
            }
        }

        public static bool Matches(this String str, String regex) {
            return Regex.IsMatch(str, regex);
        }

        public static byte[] GetBytes(this String str, System.Text.Encoding encoding) {
            return encoding.GetBytes(str);
        }

        public static T PollFirst<T>(this LinkedList<T> list) {
            T item = list.First.Value;
            list.RemoveFirst();
            return item;
        }

        public static bool IsEmpty<T1, T2>(this ICollection<KeyValuePair<T1, T2>> collection) {
            return collection.Count == 0;
        }

        public static bool IsEmpty<T>(this ICollection<T> collection) {
            return collection.Count == 0;
        }

        public static bool IsEmpty<T>(this Stack<T> collection) {
            return collection.Count == 0;
        }

        /// <summary>
        /// Stream.Read signals end of stream with 0, and this maps 0 to -1 so callers can loop
        /// until -1; a zero-length buffer also yields -1.
        /// </summary>
        public static int Read(this Stream stream, byte[] buffer) {
            int i = stream.Read(buffer, 0, buffer.Length);
            return i == 0 ? -1 : i;
        }

        public static int Read(this Stream stream) {
            return stream.ReadByte();
        }

        public static void Write(this Stream stream, byte[] buffer) {
            stream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// A null key returns default(T) without touching the dictionary, which avoids the
        /// ArgumentNullException that TryGetValue throws for a null key.
        /// </summary>
        public static T Get<K, T>(this IDictionary<K, T> col, K key) {
            T result = default(T);
            if (key != null) {
                col.TryGetValue(key, out result);
            }
            return result;
        }

        /// <summary>
        /// Returns the value previously stored under the key, or default(T) if there was none,
        /// after the new value is inserted or overwritten.
        /// </summary>
        public static T Put<K, T>(this IDictionary<K, T> col, K key, T value) {
            T result = col.Get(key);
            col[key] = value;
            return result;
        }

        public static bool Contains<K, V>(this IDictionary<K, V> dictionary, K key) {
            return dictionary.ContainsKey(key);
        }

        /// <summary>
        /// Tests every element of otherC with thisC.Contains and stops at the first miss; an empty
        /// otherC gives true.
        /// </summary>
        public static bool ContainsAll<T>(this ICollection<T> thisC, ICollection<T> otherC) {
            foreach (T var in otherC) {
                if (!thisC.Contains(var)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// If the given array is large enough, the elements are copied into it and the slot just
        /// after them is set to default(T). For example, 2 items copied into a length-4 array leave
        /// index 2 as default and index 3 untouched. Otherwise a new array of exactly Count
        /// elements is returned, and the given array is not used.
        /// </summary>
        public static T[] ToArray<T>(this ICollection<T> col, T[] toArray) {
            if (col.Count <= toArray.Length) {
                col.CopyTo(toArray, 0);
                if (col.Count != toArray.Length) {
                    toArray[col.Count] = default(T);
                }
                return toArray;
            }
            else {
                toArray = new T[col.Count];
                col.CopyTo(toArray, 0);
                return toArray;
            }
        }

        public static T[] ToArray<T>(this ICollection<T> col) {
            T[] toArray = new T[col.Count];
            col.CopyTo(toArray, 0);
            return toArray;
        }

        public static Assembly GetAssembly(this Type type) {
            return type.Assembly;
        }

        public static Attribute GetCustomAttribute(this Assembly assembly, Type attributeType) {
            Object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(attributeType, false);
            return (attributes.Length > 0 && attributes[0] is Attribute) ? attributes[0] as Attribute : null;
        }

        public static byte[] GetBytes(this String str) {
            return (System.Text.Encoding.UTF8.GetBytes(str));
        }

        public static bool HasNextLine(this StreamReader str) {
            return !str.EndOfStream;
        }

        // Put Value methods
        /// <summary>For internal usage only</summary>
        public static TValue Put<TKey, TValue>(this ConditionalWeakTable<TKey, TValue> table, TKey key, TValue value
            ) where TKey : class where TValue : class {
            // Any stored value is removed first, because Add throws when the key already exists;
            // the method returns the old value, or null if there was none.
            TValue oldValue = table.Get(key);
            if (oldValue != null) {
                table.Remove(key);
            }
            table.Add(key, value);
            return oldValue;
        }

        /// <summary>For internal usage only</summary>
        public static TValue Get<TKey, TValue>(this ConditionalWeakTable<TKey, TValue> table, TKey key) where TKey
             : class where TValue : class {
            TValue result = default(TValue);
            if (key != null) {
                table.TryGetValue(key, out result);
            }
            return result;
        }

        /// <summary>For internal usage only</summary>
        public static bool ContainsKey<TKey, TValue>(this ConditionalWeakTable<TKey, TValue> table, TKey key) where 
            TKey : class where TValue : class {
            // A key whose stored value is null counts as absent, and so does a null key.
            return table.Get(key) != null;
        }
    }
}
