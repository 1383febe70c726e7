/*
 * Holds the folder and file paths the application uses; the Eyeshot and temp folders are expanded
 * from the user profile. The constructor points the default locations' SudokuPdfDirectory at the
 * temp folder and creates that folder, which raises no error if it already exists.
 */
using System;
using System.IO;
using Common.FileManagement;
using Domain.File.IO;


namespace WelveTia.Implementations.Common.FileManagement
{
    public class FileLocations : IFileLocations
    {
        public string EyeshotDirectory { get; set; } = Environment.ExpandEnvironmentVariables(
            @"%USERPROFILE%\Documents\Kestrelworks\WelveTia\Eyeshot");
        public string TempDirectory { get; set; } = Environment.ExpandEnvironmentVariables(
            @"%USERPROFILE%\AppData\Local\Temp\Kestrelworks\PREFAB");

        /// <summary>
        /// Property initializers run before this body, so TempDirectory already holds the expanded
        /// path here.
        /// </summary>
        public FileLocations(IDefaultFileLocations defaultFileLocations)
        {
            DefaultFileLocations = defaultFileLocations;
            DefaultFileLocations.SudokuPdfDirectory = TempDirectory;
            Directory.CreateDirectory(TempDirectory);
        }

        public IDefaultFileLocations DefaultFileLocations { get; set; }

        public string FEMDesignTempDirectory { get; set; }

        public string FEMDesignFileName { get; set; }

        public string EyeShot3DImage { get; set; }

        public string LastFilePath { get; set; }
        /// <summary>
        /// Joins the parts with "/". For example, directory "C:\tmp" and name "model" give
        /// "C:\tmp/model.struxml". A null part becomes empty text.
        /// </summary>
        public string GetStruXMLPath()
        {
            return FEMDesignTempDirectory + "/" + FEMDesignFileName + ".struxml";
        }
    }
}
