using System;
using System.IO;
using Common.FileManagement;

namespace WelveTia.Implementations.Common.FileManagement
{
    /// <summary>
    /// The main program's folders: settings and recent files under the user's application data,
    /// the log and the user's files under Documents. FilePath is the open project file.
    /// </summary>
    public class DefaultFileLocations : IDefaultFileLocations
    {
        public string FilePath { get; set; }
        public string DirectoryPath { get; set; }
        public string ExecutableDirectoryPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;
        public string DefaultSettingsFilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PribeDex", "PREFAB", "Default Settings.json");
        public string LoggerPath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Pribedex", "PREFAB", "PREFABLogger.log");
        public string OtherSettingsPathDirectoryPath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PribeDex", "PREFAB");
        public string UserDirectoryLocation { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        public string SudokuPdfDirectory { get; set; }
    }
}
