/*
 * Loads the recent-files settings once, at construction, from a JSON file in the other-settings
 * directory, and writes them back on request. If that file is missing, a copy with the same name
 * is first taken from a fixed folder under the user's application data. The copy happens only when
 * that source exists and the settings directory already exists. Reads never fail to a null value:
 * a missing or unreadable result falls back to default settings.
 */
using System;
using System.IO;
using Common.FileManagement;
using Common.Models.RecentFiles;

namespace Common.File.IO.Settings
{
    public sealed class DatabaseRecentFiles : IDatabaseRecentFiles
    {
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IFileManager fileManager;
        private readonly RecentFilesSettings recentFilesSettings;
        private readonly string filePath;

        public DatabaseRecentFiles(IDefaultFileLocations defaultFileLocations, IFileManager fileManager)
        {
            this.defaultFileLocations = defaultFileLocations;
            // The file name is appended with a forward slash rather than Path.Combine.
            this.filePath = this.defaultFileLocations.OtherSettingsPathDirectoryPath + "/Recent Files.json";

            if (!System.IO.File.Exists(this.filePath))
            {
                var appDataSettingsFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                                           "/PribeDex/WelveTia", "Recent Files.json");
                // Without the directory check, File.Copy would throw because the destination
                // folder does not exist.
                if (System.IO.File.Exists(appDataSettingsFilePath) &&
                    Directory.Exists(this.defaultFileLocations.OtherSettingsPathDirectoryPath))
                    System.IO.File.Copy(appDataSettingsFilePath, this.filePath);
            }



            this.fileManager = fileManager;
            // Load uses fileManager, so it must run after that field is assigned.
            this.recentFilesSettings = Load();
        }

        public RecentFilesSettings GetRecentFilesSettings()
        {
            // Returns the instance cached at construction. Save does not replace it, so later
            // reads keep the loaded object.
            return recentFilesSettings;
        }

        public void Save(RecentFilesSettings recentFilesSettingsInput)
        {
            // When the settings directory is missing, Save does nothing and reports no error.
            if (Directory.Exists(defaultFileLocations.OtherSettingsPathDirectoryPath))
                this.fileManager.WriteToJsonFile(this.filePath, recentFilesSettingsInput);
        }

        private RecentFilesSettings Load()
        {
            // The default object is passed to the reader, and a null result is still replaced with
            // a fresh default.
            return this.fileManager.ReadFromJsonFile(this.filePath, new RecentFilesSettings()) ?? new RecentFilesSettings();
        }
    }
}
