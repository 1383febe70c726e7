/*
 * Settable paths for default locations, FEMDesign temp directory and file name, Eyeshot and temp
 * directories, the 3D image, the last file, plus a structure-file path getter.
 */
using Common.FileManagement;

namespace Domain.File.IO
{
    public interface IFileLocations
    {
        /// <summary>
        /// Default file file locations.
        /// </summary>
        IDefaultFileLocations DefaultFileLocations { get; set; }

        string FEMDesignTempDirectory { get; set; }

        string FEMDesignFileName { get; set; }

        string EyeshotDirectory { get; set; }

        string TempDirectory { get; set; }

        string EyeShot3DImage { get; set; }

        string LastFilePath { get; set; }

        string GetStruXMLPath();
    }
}
