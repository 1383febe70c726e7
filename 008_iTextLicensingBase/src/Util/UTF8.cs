/*
 * Thin wrappers that encode strings to UTF-8 bytes and decode UTF-8 bytes, either whole arrays or
 * a slice.
 */
using System;
using System.Text;

namespace iText.Licensing.Base.Util {
	/// <summary>Utility class for working with UTF-8 encoded strings.</summary>
    public sealed class UTF8 {

        private UTF8() {
        }

        public static String GetString(byte[] bytes) {
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// index and count must lie within bytes, otherwise Encoding throws.
        /// </summary>
        public static String GetString(byte[] bytes, int index, int count) {
            return Encoding.UTF8.GetString(bytes, index, count);
        }

        public static byte[] GetBytes(String str) {
            return Encoding.UTF8.GetBytes(str);
        }
    }
}
