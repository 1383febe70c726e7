/*
 * Holds the file and folder paths bound as the IDefaultFileLocations singleton. Properties with
 * initializers point to the user profile, roaming application data or the app's base directory.
 * FilePath, DirectoryPath, DefaultSettingsFilePath and SudokuPdfDirectory stay null until
 * something assigns them.
 */
using System;
using Common.FileManagement;

namespace WebLicenseServiceApp;

internal sealed class WebLicenseServiceFileLocations : IDefaultFileLocations
{
    public string FilePath { get; set; }
    public string DirectoryPath { get; set; }
    public string ExecutableDirectoryPath { get; set; } =
        AppDomain.CurrentDomain.BaseDirectory;
    public string DefaultSettingsFilePath { get; set; }
    /// <summary>
    /// OnStartup overwrites this right after binding, using the same expanded path.
    /// </summary>
    public string LoggerPath { get; set; } =
        Environment.ExpandEnvironmentVariables(
            "%USERPROFILE%\\Documents\\Pribedex\\PREFAB\\WebLicenseServiceLogger.log");
    public string OtherSettingsPathDirectoryPath { get; set; } =
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\PribeDex\\PREFAB";
    public string UserDirectoryLocation { get; set; } =
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\PribeDex\\PREFAB";
    public string SudokuPdfDirectory { get; set; }
}
