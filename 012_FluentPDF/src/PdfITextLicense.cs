/*
 * Loads the iText license once per process from a JSON file embedded in this assembly. The
 * resource name is built from a constant, and the stream is passed to the iText license loader. A
 * static flag is set only after a successful load. If the resource is missing, an exception is
 * thrown and the flag stays false, so a later call tries again.
 */
using System;
using System.Reflection;
using iText.Licensing.Base;

namespace FluentPDF
{
    public static class PdfITextLicense
    {
        private const string FallbackLicense = "TeamCity";
        private const string OemLicense = "itextkeyOEM";
        private const string SolutionFolderName = "WelveTia";
        private const string UserFileName = "User.txt";
        private static bool isLicenseLoaded;

        public static void SetLicense()
        {
            if (isLicenseLoaded) return;
            // With the current GetResourceName this resolves to
            // "FluentPDF.Resources.itextkeyOEM.json"; the manifest name must match exactly,
            // including the namespace prefix.
            var resourceName = "FluentPDF.Resources." + GetResourceName() + ".json";
            // The stream is disposed as soon as the loader returns, so the loader must read
            // everything it needs during the call.
            using (var licenseStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (licenseStream is null)
                    throw new InvalidOperationException(
                        $"The iText license resource '{resourceName}' was not found. Add the matching json file to FluentPDF/Resources and include it as an EmbeddedResource.");
                LicenseKey.LoadLicenseFile(licenseStream);
            }

            // Set last, so a failure in the resource lookup or the loader leaves the license
            // marked as not loaded.
            isLicenseLoaded = true;
        }

        private static string GetResourceName()
        {
            return OemLicense;
        }
    }
}
