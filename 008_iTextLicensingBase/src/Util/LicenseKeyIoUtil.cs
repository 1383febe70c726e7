using System;
using System.IO;
using System.Text;

namespace iText.Licensing.Base.Util {
    /// <summary>Reading helpers for licence input.</summary>
    public sealed class LicenseKeyIoUtil {
        private LicenseKeyIoUtil() {
        }

        /// <summary>Reads the whole stream as UTF-8 text; the stream is left open.</summary>
        public static String ConvertInputStreamToString(Stream inputStream) {
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8, true, 4096, true)) {
                return reader.ReadToEnd();
            }
        }
    }
}
