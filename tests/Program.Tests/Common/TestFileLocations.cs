/*
 * Supplies the file-location settings for a test from a uniquely named folder under the system
 * temp path. The folder is created in the constructor and deleted with everything in it on
 * Dispose, so tests that hold an instance in a using statement leave no files behind and never
 * share a folder.
 */
using System;
using System.IO;
using Common.FileManagement;

namespace Program.Tests.Common
{
    /// <summary>
    /// Test double of the program's file locations: every settings file goes into a fresh
    /// temporary folder that the test owns.
    /// </summary>
    internal sealed class TestFileLocations : IDefaultFileLocations, IDisposable
    {
        public TestFileLocations()
        {
            // The Guid in "N" format is 32 hex digits with no hyphens, so every instance gets its
            // own folder and tests running at once do not collide.
            DirectoryPath = Path.Combine(Path.GetTempPath(), "common-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DirectoryPath);
            // The other-settings folder is the temp folder itself, which is where
            // TimeEstimateTests writes its Estimates history.
            OtherSettingsPathDirectoryPath = DirectoryPath;
            DefaultSettingsFilePath = Path.Combine(DirectoryPath, "Settings.json");
        }

        public string FilePath { get; set; }
        public string DirectoryPath { get; set; }
        public string ExecutableDirectoryPath { get; set; }
        public string DefaultSettingsFilePath { get; set; }
        public string LoggerPath { get; set; }
        public string OtherSettingsPathDirectoryPath { get; set; }
        public string UserDirectoryLocation { get; set; }
        public string SudokuPdfDirectory { get; set; }

        /// <summary>
        /// The recursive delete also removes subfolders such as Estimates.
        /// </summary>
        public void Dispose() => Directory.Delete(DirectoryPath, true);
    }
}
