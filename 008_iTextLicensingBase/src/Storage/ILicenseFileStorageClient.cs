using System.Collections.Generic;
using iText.Licensing.Base.Licensefile;

namespace iText.Licensing.Base.Storage {
    /// <summary>Fetches the up-to-date license files that belong to the key of a loaded one.</summary>
    public interface ILicenseFileStorageClient {
        IList<LicenseFile> GetLicenseFilesFromStorage(LicenseFile sourceLicenseFile);
    }
}
