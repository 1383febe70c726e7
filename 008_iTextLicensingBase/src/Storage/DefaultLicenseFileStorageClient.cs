using System.Collections.Generic;
using iText.Licensing.Base.Licensefile;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Storage {
    /// <summary>
    /// Default implementation of
    /// <see cref="ILicenseFileStorageClient"/>,
    /// which does not do a network calls, and always returns empty list.
    /// </summary>
    public sealed class DefaultLicenseFileStorageClient : ILicenseFileStorageClient {
        /// <summary>Always returns empty list.</summary>
        /// <param name="sourceLicenseFile">not used.</param>
        /// <returns>Always an empty list.</returns>
        public IList<LicenseFile> GetLicenseFilesFromStorage(LicenseFile sourceLicenseFile) {
            // Returning no files makes the cache fall back to the license file it was given.
            return JavaCollectionsUtil.EmptyList<LicenseFile>();
        }
    }
}
