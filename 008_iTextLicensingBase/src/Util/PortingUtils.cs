/*
 * Gathers the file, archive, JSON, clock and runtime calls of the licensing code in static helpers
 * that share no state. The stream and reader factories hand back objects the caller must dispose;
 * CompressFiles and CanReadAndWriteInDirectory act on the disk at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json.Linq;

namespace iText.Licensing.Base.Util {
    /// <summary>File, time and system helpers that differ between platforms.</summary>
    internal sealed class PortingUtils {
        private PortingUtils() {
        }

        /// <summary>
        /// Relative paths resolve against the process's current directory; the folder need not
        /// exist.
        /// </summary>
        internal static String GetDirectoryFullPath(String path) {
            return Path.GetFullPath(path);
        }

        internal static StreamReader CreateLineReader(String filePath, Encoding encoding) {
            return new StreamReader(filePath, encoding);
        }

        /// <summary>
        /// FileMode.Append creates a missing file and puts every write at its end.
        /// </summary>
        internal static Stream CreateFileAppendOutputStream(String filePath) {
            return new FileStream(filePath, FileMode.Append, FileAccess.Write);
        }

        internal static FileInfo ConstructFileByDirectoryAndName(String directory, String fileName) {
            return new FileInfo(Path.Combine(directory, fileName));
        }

        /// <summary>Moves the files into a new zip archive: they are deleted once it is written.</summary>
        internal static void CompressFiles(IList<String> filePaths, String archivePath) {
            // In Create mode an existing file at archivePath makes Open throw before any entry is
            // added.
            using (ZipArchive archive = ZipFile.Open(archivePath, ZipArchiveMode.Create)) {
                foreach (String filePath in filePaths) {
                    archive.CreateEntryFromFile(filePath, Path.GetFileName(filePath));
                }
            }
            // Deleting starts only after the archive is disposed and so written; if archiving
            // throws, every source file stays.
            foreach (String filePath in filePaths) {
                File.Delete(filePath);
            }
        }

        /// <summary>Whether a file can be made, written, read and deleted in the folder.</summary>
        internal static bool CanReadAndWriteInDirectory(String path) {
            // A fresh GUID name keeps the probe clear of any existing file.
            String probe = Path.Combine(path, Guid.NewGuid().ToString() + ".tmp");
            try {
                File.WriteAllText(probe, "probe");
                File.ReadAllText(probe);
                File.Delete(probe);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>The reported amounts read back from JSON: licence key, then product, then event type.</summary>
        internal static IDictionary<String, IDictionary<String, IDictionary<String, long?>>> CastJsonObjectToAlreadyReportedData(
            Object jsonObject) {
            IDictionary<String, IDictionary<String, IDictionary<String, long?>>> result =
                new Dictionary<String, IDictionary<String, IDictionary<String, long?>>>();
            foreach (KeyValuePair<String, Dictionary<String, Dictionary<String, long?>>> keyEntry in JObject.FromObject(jsonObject)
                .ToObject<Dictionary<String, Dictionary<String, Dictionary<String, long?>>>>()) {
                IDictionary<String, IDictionary<String, long?>> products = new Dictionary<String, IDictionary<String, long?>>();
                foreach (KeyValuePair<String, Dictionary<String, long?>> productEntry in keyEntry.Value) {
                    // The middle level is copied because Dictionary<String, Dictionary<...>>
                    // cannot be assigned to IDictionary<String, IDictionary<...>>; the inner
                    // dictionaries already fit as they are.
                    products[productEntry.Key] = productEntry.Value;
                }
                result[keyEntry.Key] = products;
            }
            return result;
        }

        /// <summary>The time given in milliseconds from 1970 UTC, as "yyyy-MM-ddTHH:mm:ss.fffZ".</summary>
        internal static String GetUtcTimestamp(long millis) {
            // The invariant culture keeps the digits and the quoted T and Z the same on every
            // locale.
            return DateTimeOffset.FromUnixTimeMilliseconds(millis).UtcDateTime
                .ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
        }

        internal static String GetSystemInfo() {
            // Two free-text runtime descriptions joined by a semicolon and a space.
            return RuntimeInformation.OSDescription + "; " + RuntimeInformation.FrameworkDescription;
        }
    }
}
