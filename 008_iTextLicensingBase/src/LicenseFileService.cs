using System;
using System.Collections.Generic;
using iText.Commons.Actions;
using iText.Commons.Actions.Processors;
using iText.Licensing.Base.Actions;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Storage;

namespace iText.Licensing.Base {
    /// <summary>Service class with functions for internal usage with the aim to help to manage license files.</summary>
    public sealed class LicenseFileService : AbstractITextConfigurationEvent {
        /// <summary>
        /// The only instance. It is used to reach the product event processors through the
        /// inherited configuration-event accessors.
        /// </summary>
        private static readonly LicenseFileService INSTANCE = new LicenseFileService();

        private static readonly Object SYNC_LOCK = new Object();

        /// <summary>
        /// Remembers the key of the last license handed out so that repeated calls keep returning
        /// the same license while it stays loaded. It is volatile because it is read and written
        /// under a lock by several threads.
        /// </summary>
        private static volatile String lastReturnedKey = null;

        private LicenseFileService() {
            // Empty constructor
        }

        /// <summary>NOTE: This method is intended for internal usage.</summary>
        /// <remarks>NOTE: This method is intended for internal usage. Please avoid calls to it, otherwise the behavior is unspecified.
        ///     </remarks>
        /// <param name="productName">name of product</param>
        /// <returns><see cref="iText.Licensing.Base.Licensefile.LicenseFile"/></returns>
        public static LicenseFile GetLicenseFileForProduct(String productName) {
            // Returns null when no processor is registered for the product, or when the product's
            // processor is not a license processor.
            ITextProductEventProcessor processor = INSTANCE.GetActiveProcessor(productName);
            if (processor is LicenseITextProductEventProcessor) {
                return ((LicenseITextProductEventProcessor)processor).GetLicenseFile();
            }
            return null;
        }

        /// <summary>NOTE: This method is intended for internal usage.</summary>
        /// <remarks>NOTE: This method is intended for internal usage. Please avoid calls to it, otherwise the behavior is unspecified.
        ///     </remarks>
        /// <returns><see cref="System.Collections.IList{T}"/></returns>
        public static IList<LicenseFile> GetLicenseFiles() {
            // Only license processors contribute, so the list can be empty even when other
            // processors are registered. Its order follows the order of the processors dictionary.
            IDictionary<String, ITextProductEventProcessor> products = INSTANCE.GetProcessors();
            IList<LicenseFile> licenseFiles = new List<LicenseFile>();
            foreach (ITextProductEventProcessor processor in products.Values) {
                if (processor is LicenseITextProductEventProcessor) {
                    licenseFiles.Add(((LicenseITextProductEventProcessor)processor).GetLicenseFile());
                }
            }
            return licenseFiles;
        }

        /// <summary>NOTE: This method is intended for internal usage.</summary>
        /// <remarks>NOTE: This method is intended for internal usage. Please avoid calls to it, otherwise the behavior is unspecified.
        ///     </remarks>
        /// <returns><see cref="iText.Licensing.Base.Licensefile.LicenseFile"/></returns>
        public static LicenseFile GetSomeLoadedLicenseFileWithTryPreserveKey() {
            IList<LicenseFile> licenseFiles = GetLicenseFiles();
            // Returns early without taking the lock or touching the remembered key when nothing is
            // loaded.
            if (licenseFiles.IsEmpty()) {
                return null;
            }
            lock (SYNC_LOCK) {
                // If the remembered license has since been unloaded, nothing matches and the code
                // falls through to choosing a new one.
                if (lastReturnedKey != null) {
                    foreach (LicenseFile file in GetLicenseFiles()) {
                        if (lastReturnedKey.Equals(file.GetKey())) {
                            return file;
                        }
                    }
                }
                // The first loaded license becomes the new remembered one. It is reused on later
                // calls until it is no longer loaded.
                LicenseFile result = licenseFiles[0];
                lastReturnedKey = result.GetKey();
                return result;
            }
        }

        /// <summary>NOTE: This method is intended for internal usage.</summary>
        /// <remarks>NOTE: This method is intended for internal usage. Please avoid calls to it, otherwise the behavior is unspecified.
        ///     </remarks>
        /// <param name="actualLicenseFile">the application's actual license file</param>
        public static void TryToLoadUpToDateLicenseFile(LicenseFile actualLicenseFile) {
            if (actualLicenseFile == null) {
                return;
            }
            // Any failure while refreshing is swallowed, so the caller keeps the license that is
            // already loaded.
            try {
                LicenseFile result = LicenseFilesCacheKeeper.GetLicenseFilesCache().RetrieveUpToDateLicenseFile(actualLicenseFile
                    );
                // Check whether LicenseFile is already up-to-date.
                //
                // Such situation is possible in case if the actual validation is currently being done by "another useful thread"
                // (the one that is doing the same work as our thread).
                if (!actualLicenseFile.Equals(result)) {
                    // The license is reloaded only when the cache returns a different license
                    // file.
                    LicenseKey.LoadLicenseFile(result);
                }
            }
            catch (System.Exception) {
            }
        }

        /// <summary>NOTE: This method is intended for internal usage.</summary>
        /// <remarks>
        /// NOTE: This method is intended for internal usage. Please avoid calls to it, otherwise the behavior is unspecified.
        /// This override trows an exception.
        /// </remarks>
        protected override void DoAction() {
            // This class is used only as a way to reach the processors, so performing it as a real
            // event is refused.
            throw new InvalidOperationException("This is util event for internal usage.");
        }
    }
}
