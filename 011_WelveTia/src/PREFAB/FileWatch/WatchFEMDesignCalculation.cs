/*
 * Readies the FEM-Design calculation hook unless a Viewer licence is active. It first deletes
 * user-level environment variables from an earlier session that still point at this program's
 * executables or its temp struxml. It then makes sure the temp directory exists.
 */
using System;
using System.IO;
using System.Threading;
using Domain.File.IO;
using Domain.License;

namespace PREFAB.FileWatch
{
    public class WatchFEMDesignCalculation
    {
        private readonly IFileLocations fileLocations;
        private readonly ILicenseSystemAccessor licenseSystemAccessor;

        public WatchFEMDesignCalculation(IFileLocations fileLocations, ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.fileLocations = fileLocations;
            this.licenseSystemAccessor = licenseSystemAccessor;
        }

        public void SetFEMDesignCalculationWatch()
        {
            // .Result blocks the caller until the licence check completes. An active Viewer
            // licence skips both the cleanup and the directory step.
            var hasActiveLicenseAsync = licenseSystemAccessor.Current.HasActiveLicenseAsync(LicenseType.Viewer).Result;
            if (hasActiveLicenseAsync)
            {
                return;
            }

            RemoveOldVariables();

            // Creates the temp directory and re-checks every 100 ms. The loop is left only once
            // Directory.Exists confirms the directory.
            while (true)
            {
                if (Directory.Exists(fileLocations.TempDirectory))
                {
                    break;
                }
                Directory.CreateDirectory(fileLocations.TempDirectory);
                Thread.Sleep(100);
            }
        }

        private void RemoveOldVariables()
        {
            // Check if the environment variables is still set from a previous session, remove if true
            RemoveVariableIfValueMatches("FD_CALCHOOK_CMD2", AppDomain.CurrentDomain.BaseDirectory + "Finished.exe");
            RemoveVariableIfValueMatches("FD_CALCHOOK_CMD1", AppDomain.CurrentDomain.BaseDirectory + "StartCalculation.exe");
            RemoveVariableIfValueMatches("FD_CALCHOOK_STRUXML", fileLocations.TempDirectory + "\\Calculation.struxml");
        }

        /// <summary>
        /// A variable is cleared only on an exact, case-sensitive match, so one pointing to another
        /// location is kept. Setting the value to null deletes it from the user environment.
        /// </summary>
        private void RemoveVariableIfValueMatches(string name, string expectedValue)
        {
            if (Environment.GetEnvironmentVariable(name, EnvironmentVariableTarget.User) == expectedValue)
            {
                Environment.SetEnvironmentVariable(name, null, EnvironmentVariableTarget.User);
            }
        }
    }
}
