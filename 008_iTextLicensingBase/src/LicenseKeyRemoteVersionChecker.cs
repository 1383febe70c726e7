using System;
using iText.Commons.Utils;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Remote;

namespace iText.Licensing.Base {
    internal sealed class LicenseKeyRemoteVersionChecker {
        private LicenseKeyRemoteVersionChecker() {
        }

        // Do not check on version directly due to the fact that in future licensing base version may be changed.
        internal static void CheckLicenseKeyRemoteVersion() {
            // A null remote version skips the check. Otherwise the two versions must match
            // exactly, unlike the range check used for commons.
            String remoteVersion = LicenseKeyRemoteProductData.GetInstance().GetVersion();
            String baseVersion = LicenseKeyProductData.GetInstance().GetVersion();
            if (remoteVersion != null && !baseVersion.Equals(remoteVersion)) {
                throw new LicenseKeyException(MessageFormatUtil.Format("Version \"{0}\" of licensing remote module of iText does not match version \"{1}\" of licensing base module."
                    , remoteVersion, baseVersion));
            }
        }
    }
}
