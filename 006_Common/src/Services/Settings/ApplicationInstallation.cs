/*
 * Produces a string that identifies the installed build from the entry assembly's file version and
 * its file creation time in UTC. The string is computed once per process, on the first read of
 * Stamp. A missing path or any exception yields an empty string.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Common.Services.Settings
{
    using File = System.IO.File;
    public static class ApplicationInstallation
    {
        private static readonly Lazy<string> InstallationStamp = new Lazy<string>(CreateStamp);

        public static string Stamp => InstallationStamp.Value;

        private static string CreateStamp()
        {
            try
            {
                var filePath = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;
                if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
                {
                    return string.Empty;
                }

                var version = FileVersionInfo.GetVersionInfo(filePath).FileVersion;
                var created = File.GetCreationTimeUtc(filePath);
                // The O format writes the UTC time in round-trip ISO 8601 form. A file recreated
                // with the same version therefore still produces a different stamp.
                return $"{version}|{created:O}";
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
