using System;

namespace iText.Licensing.Base.Reporting {
    /// <summary>Supplies the version and the time written into local report files.</summary>
    internal interface ILocalFileServerHelper {
        String GetLicenseKeyVersion();

        String GetCurrentTime();
    }
}
