using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Util;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Storage {
    /// <summary>
    /// A cache collection for
    /// <see cref="iText.Licensing.Base.Licensefile.LicenseFile"/>.
    /// </summary>
    public sealed class LicenseFilesCache {
        /// <summary>
        /// One hour in milliseconds; a cached entry is fetched again once it is at least this old.
        /// </summary>
        internal const long DEFAULT_RETRIEVE_LICENSE_FILES_WAIT_TIME = 3600000L;

        private readonly ILicenseFileStorageClient storageRetriever;

        private readonly long retrieveLicenseFilesWaitTime;

        private readonly IDictionary<String, LicenseFilesWithTimestamp> cache =
            new ConcurrentDictionary<String, LicenseFilesWithTimestamp>();

        private readonly Object retrieveLock = new System.Object();

        /// <summary>
        /// Creates a new
        /// <see cref="LicenseFilesCache"/>.
        /// </summary>
        /// <param name="updateLicenseFilesWaitTime">
        /// Minimal time interval between
        /// <see cref="RetrieveUpToDateLicenseFile(iText.Licensing.Base.Licensefile.LicenseFile)"/>
        /// calls with
        /// <see cref="ILicenseFileStorageClient.GetLicenseFilesFromStorage(iText.Licensing.Base.Licensefile.LicenseFile)"/>.
        /// </param>
        /// <param name="storageRetriever">Storage client.</param>
        public LicenseFilesCache(long updateLicenseFilesWaitTime, ILicenseFileStorageClient storageRetriever) {
            retrieveLicenseFilesWaitTime = updateLicenseFilesWaitTime;
            this.storageRetriever = storageRetriever;
        }

        /// <summary>
        /// Method that purpose is to retrieve up-to-date version of passed license file or license files
        /// that are released together with passed license file.
        /// </summary>
        /// <remarks>
        /// Method that purpose is to retrieve up-to-date version of passed license file or license files
        /// that are released together with passed license file.
        /// If passed license file is out of date and .
        /// up-to-date version is available license file version would be updated.
        /// If there is no up-to-date version - license file would be returned as is.
        /// Method could return same version if up-to-date is requested within the specified timeout
        /// <see cref="LicenseFilesCache"/>
        /// .
        /// </remarks>
        /// <param name="licenseFile">source license file used to search related files</param>
        /// <returns>
        /// a
        /// <see cref="iText.Licensing.Base.Licensefile.LicenseFile"/>
        /// which could be the same as
        /// passed license file or up-to-date version of it.
        /// </returns>
        public LicenseFile RetrieveUpToDateLicenseFile(LicenseFile licenseFile) {
            // Unsigned or tampered files throw here, before any cache access or network request.
            SigningUtil.CheckSignature(licenseFile);
            // A single lock serializes pruning, lookup and storage fetches, so one request per key
            // is made per wait period. A slow storage call blocks all other callers meanwhile.
            lock (retrieveLock) {
                PruneCache();
                String licenseFileKey = licenseFile.GetKey();
                LicenseFilesWithTimestamp cachedLicenseFiles = LicenseKeyExtensions.Get(cache, licenseFileKey);
                if (cachedLicenseFiles == null) {
                    // Only files with the same key are kept, indexed by product name. If two
                    // retrieved files share a product, the last one wins.
                    IList<LicenseFile> retrievedLicenseFiles = storageRetriever.GetLicenseFilesFromStorage(licenseFile);
                    IDictionary<String, LicenseFile> toCacheLicenseFiles = new ConcurrentDictionary<String, LicenseFile>();
                    foreach (LicenseFile retrievedLicenseFile in retrievedLicenseFiles) {
                        if (licenseFileKey.Equals(retrievedLicenseFile.GetKey())) {
                            LicenseKeyExtensions.Put(toCacheLicenseFiles, retrievedLicenseFile.GetProduct(), retrievedLicenseFile);
                        }
                    }
                    // The fetch is cached even when it returned nothing, so a failed or empty
                    // fetch is not retried until the entry expires.
                    cachedLicenseFiles = new LicenseFilesWithTimestamp(toCacheLicenseFiles, SystemUtil.GetRelativeTimeMillis());
                    LicenseKeyExtensions.Put(cache, licenseFileKey, cachedLicenseFiles);
                }
                IDictionary<String, LicenseFile> licenseFiles = cachedLicenseFiles.GetLicenseFiles();
                String product = licenseFile.GetProduct();
                // When storage has no file for this product, the caller's file is cached as the
                // answer for the rest of the period, even if a different file with the same key is
                // passed later.
                if (!licenseFiles.ContainsKey(product)) {
                    LicenseKeyExtensions.Put(licenseFiles, product, licenseFile);
                }
                return LicenseKeyExtensions.Get(licenseFiles, product);
            }
        }

        private void PruneCache() {
            ICollection<String> keysToPrune = new HashSet<String>();
            foreach (KeyValuePair<String, LicenseFilesWithTimestamp> entry in cache) {
                long lastRetrieveTime = entry.Value.GetTimestamp();
                // An entry is removed when its age is at least the wait time; with a wait time of
                // 0, every call fetches again.
                if (SystemUtil.GetRelativeTimeMillis() - lastRetrieveTime >= retrieveLicenseFilesWaitTime) {
                    keysToPrune.Add(entry.Key);
                }
            }

            foreach (String keyToRemove in keysToPrune) {
                LicenseKeyExtensions.JRemove(cache, keyToRemove);
            }
        }

        private sealed class LicenseFilesWithTimestamp {
            private readonly IDictionary<String, LicenseFile> licenseFiles;

            private readonly long timestamp;

            public LicenseFilesWithTimestamp(IDictionary<String, LicenseFile> licenseFiles, long timestamp) {
                this.licenseFiles = licenseFiles;
                this.timestamp = timestamp;
            }

            public IDictionary<String, LicenseFile> GetLicenseFiles() {
                return licenseFiles;
            }

            public long GetTimestamp() {
                return timestamp;
            }
        }
    }
}
