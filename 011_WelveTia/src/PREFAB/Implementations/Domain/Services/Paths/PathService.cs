/*
 * Finds the temporary directories of an external analysis program for its versions 25 to 29. It
 * reads each version's fdsys.ini from the user's roaming application data. The folder name depends
 * on whether the current license is commercial, so the results change with the license.
 * GetTempFemDesignDirectories collects every existing directory. GetVersion returns the first
 * version whose directory holds a file with a matching eight-character name prefix, or -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Domain.License;
using Domain.Services.Paths;
using WelveTia.Converters.FEMDesignResults;

namespace PREFAB.Implementations.Domain.Services.Paths
{
    public class PathService : IPathService
    {
        private readonly ILicenseSystemAccessor licenseSystemAccessor;

        public PathService(ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.licenseSystemAccessor = licenseSystemAccessor;
        }

        public List<string> GetTempFemDesignDirectories()
        {
            List<string> tempDirectories = new List<string>();

            // Covers versions 25 through 29 inclusive; an error on one version is logged at info
            // level and skipped, so the remaining versions are still checked.
            for (int version = 25; version < 30; version++)
            {
                try
                {
                    string filePath = GetTempFemDesignDirectory(version);

                    if (string.IsNullOrEmpty(filePath))
                    {
                        continue;
                    }

                    if (!Directory.Exists(filePath))
                    {
                        continue;
                    }

                    tempDirectories.Add(filePath);
                }
                catch (Exception e)
                {
                    global::Common.InversionOfControl.Base.IoC.Logger.Info(e.ToString());
                }
            }

            return tempDirectories;
        }

        public int GetVersion(string filePath)
        {
            // Unlike the directory list, this loop has no try/catch, so IO errors propagate to the
            // caller.
            for (int version = 25; version < 30; version++)
            {
                string tempDir = GetTempFemDesignDirectory(version);

                if (!string.IsNullOrEmpty(tempDir))
                {
                    if (Directory.Exists(tempDir))
                    {
                        // The argument is compared with the first eight characters of each file
                        // name. It can only match when it is exactly eight characters long, and
                        // the file name must be longer than eight characters. For example,
                        // "ABCD1234" matches "ABCD1234.tmp" but not "ABCD1234".
                        bool containsProject = Directory.GetFiles(tempDir).Any(x =>
                            (new FileInfo(x).Name.Length > 8) && (new FileInfo(x).Name.Substring(0, 8) == filePath));

                        if (containsProject)
                        {
                            return version;
                        }
                    }
                }
            }

            // -1 means no version's directory held a matching file.
            return -1;
        }

        private string FemDesignVersionType(int version)
        {
            // Blocks on the asynchronous license check each time it is called, once per version in
            // the loops above.
            if (licenseSystemAccessor.Current.IsCommercialAsync().Result)
            {
                return $"FEM-Design {version}";
            }
            return $"FEM-Design {version} Educational";
        }

        private string GetTempFemDesignDirectory(int version)
        {
            string FEMDesign = FemDesignVersionType(version);
            // The path is built with backslashes, which assumes a Windows folder layout.
            string filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + $@"\Pribedex\{FEMDesign}\FEMData\fdsys.ini";

            // Without the ini file the version is treated as not installed, and callers skip it.
            if (!System.IO.File.Exists(filePath))
            {
                return null;
            }

            // If the ini has no KERNEL/temp entry, the fallback is a Pribedex subfolder under the
            // system temp path.
            string directory = INIClass.ReadValue("KERNEL", "temp", filePath, Path.GetTempPath() + $@"\Pribedex\{FEMDesign}");
            // The returned directory, read from the ini file or taken from the fallback, may not
            // exist; both callers check Directory.Exists.
            return directory;
        }
    }
}
