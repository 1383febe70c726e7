// Stand-in for iText.Commons (not served by any registry here): the file helpers 008 calls.
using System;
using System.IO;

namespace iText.Commons.Utils {
    public static class FileUtil {
        public static void CreateDirectories(String outPath) {
            Directory.CreateDirectory(outPath);
        }

        public static bool DirectoryExists(String path) {
            return !String.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        public static bool FileExists(String path) {
            return !String.IsNullOrEmpty(path) && File.Exists(path);
        }

        public static Stream GetInputStreamForFile(String path) {
            return new FileStream(path, FileMode.Open, FileAccess.Read);
        }

        /// <summary>The files in the folder (and its subfolders if asked), or null if it is not there.</summary>
        public static String[] ListFilesInDirectory(String path, bool recursive) {
            if (!DirectoryExists(path)) {
                return null;
            }
            return Directory.GetFiles(path, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }
    }
}
