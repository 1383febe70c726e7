/*
 * Settable string paths for the files and directories the program uses, including the settings,
 * logger, user, executable and Sudoku PDF locations.
 */
namespace Common.FileManagement;

public interface IDefaultFileLocations
{
    string FilePath { get; set; }
    string DirectoryPath { get; set; }
    string ExecutableDirectoryPath { get; set; }
    string DefaultSettingsFilePath { get; set; }
    string LoggerPath { get; set; }
    string OtherSettingsPathDirectoryPath { get; set; }
    string UserDirectoryLocation { get; set; }
    string SudokuPdfDirectory { get; set; }
}
