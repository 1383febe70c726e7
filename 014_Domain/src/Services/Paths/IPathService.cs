/*
 * Lists temporary directory paths and reads an integer version for a file path.
 */
using System.Collections.Generic;

namespace Domain.Services.Paths
{
    public interface IPathService
    {
        List<string> GetTempFemDesignDirectories();
        int GetVersion(string filePath);
    }
}
