/*
 * Loads the application settings once, at construction, from the default settings file path as
 * JSON, and writes them back to the same path on Save. GetSettings always returns the object
 * loaded at construction, even after a Save. Load must run after fileManager is assigned.
 */
using Common.FileManagement;
using Common.Models.Settings;

namespace Common.File.IO.Settings
{
    public sealed class DatabaseSettings : IDatabaseSettings
    {
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IFileManager fileManager;
        private readonly ISettings settings;


        public DatabaseSettings(IDefaultFileLocations defaultFileLocations, IFileManager fileManager)
        {
            this.defaultFileLocations = defaultFileLocations;

            this.fileManager = fileManager;
            this.settings = Load();
        }

        public ISettings GetSettings()
        {
            return settings;
        }

        public void Save(ISettings settingsInput)
        {
            fileManager.WriteToJsonFile(this.defaultFileLocations.DefaultSettingsFilePath, settingsInput);
        }

        private ISettings Load()
        {
            // A null from the reader is replaced with a new default Settings instance, so
            // GetSettings never returns null from this path.
            return this.fileManager.ReadFromJsonFile(this.defaultFileLocations.DefaultSettingsFilePath, new global::Common.Models.Settings.Settings { }) ?? new global::Common.Models.Settings.Settings();
        }
    }
}
