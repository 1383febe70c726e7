/*
 * Supplies the license key version and current time that are written into each report file's
 * metadata line.
 */
using System;
using iText.Licensing.Base.Reporting.Volume;

namespace iText.Licensing.Base.Reporting {
    internal sealed class DefaultLocalFileServerHelper : ILocalFileServerHelper {
        public String GetLicenseKeyVersion() {
            return LicenseKeyProductData.GetInstance().GetVersion();
        }

        public String GetCurrentTime() {
            return VolumeDataAggregator.GetCurrentTimeForSendUsage();
        }
    }
}
