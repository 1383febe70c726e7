/*
 * Exports to a path as a given FileTypes value, with synchronous and asynchronous forms that
 * return success.
 */
using System.Threading.Tasks;
using Common.DataModels;

namespace Common.FileManagement;

public interface IExport
{
    bool ExportFile(string filePath, FileTypes fileType);
    Task<bool> ExportFileAsync(string filePath, FileTypes fileType);
}
