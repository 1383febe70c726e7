/*
 * Holds one process-wide LicenseFilesCache, built on first request. The default cache uses the
 * remote storage client. If the remote client cannot be constructed, it falls back to a client
 * that returns no files. Test hooks can replace or clear the held instance; after a clear, the
 * next GetLicenseFilesCache call builds a fresh default.
 */
using Microsoft.Extensions.Logging;
using iText.Commons;

namespace iText.Licensing.Base.Storage {
    /// <summary>
    /// Helper class that encapsulates
    /// <see cref="iText.Licensing.Base.Storage.LicenseFilesCache"/>
    /// with mutable storage.
    /// </summary>
    public sealed class LicenseFilesCacheKeeper {
        private static readonly ILogger LOGGER = ITextLogManager.GetLogger(typeof(LicenseFilesCacheKeeper));

        /// <summary>
        /// Null until first use or after ResetLicenseFilesCache.
        /// </summary>
        private static LicenseFilesCache licenseFilesCache = null;

        private LicenseFilesCacheKeeper() {
        }

        /// <summary>Returns internal mutable cache.</summary>
        /// <returns>LicenseFilesCache</returns>
        public static LicenseFilesCache GetLicenseFilesCache() {
            if (licenseFilesCache == null) {
                licenseFilesCache = InitDefaultLicenseFilesCache();
            }
            return licenseFilesCache;
        }

        /// <summary>Only for testing purpose.</summary>
        internal static void ResetLicenseFilesCache() {
            licenseFilesCache = null;
        }

        /// <summary>Only for testing purpose.</summary>
        internal static void SetLicenseFilesCache(LicenseFilesCache licenseFilesCache) {
            LicenseFilesCacheKeeper.licenseFilesCache = licenseFilesCache;
        }

        private static LicenseFilesCache InitDefaultLicenseFilesCache() {
            ILicenseFileStorageClient retrieveClient;
            try {
                // FileNotFoundException is what the .NET runtime raises when a referenced assembly
                // cannot be found, so this catch covers the remote library being absent; any other
                // exception still propagates.
                retrieveClient = new RemoteLicenseFileStorageClient();
            } catch (System.IO.FileNotFoundException) {
                LOGGER.LogInformation(
                        "The automatic updates of license files is not available. The 'licensing-remote' library is required for this functionality, but it is missing or outdated. Please add or update this library if you need the automatic updates of license files.");
                retrieveClient = new DefaultLicenseFileStorageClient();
            }
            // Cache entries older than 3600000 ms (one hour) are pruned and fetched again on the
            // next lookup.
            return new LicenseFilesCache(LicenseFilesCache.DEFAULT_RETRIEVE_LICENSE_FILES_WAIT_TIME, retrieveClient);
        }
    }
}
