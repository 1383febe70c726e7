/*
 * Imports the file at a path and returns whether it succeeded.
 */
namespace Common.FileManagement;

public interface IImport
{
    bool ImportFile(string filePath);
}
