// Stand-in for iText.Licensing.Remote (not served by any registry here): the module data 008 checks
// against its own version, so it names the licensing version 008 is (4.1.1).
using iText.Commons.Actions.Data;

namespace iText.Licensing.Remote {
    public sealed class LicenseKeyRemoteProductData {
        private static readonly ProductData LICENSE_KEY_REMOTE_PRODUCT_DATA =
            new ProductData("License Key Remote", "licensekey-remote", "4.1.1", 2000, 2023);

        private LicenseKeyRemoteProductData() {
        }

        public static ProductData GetInstance() {
            return LICENSE_KEY_REMOTE_PRODUCT_DATA;
        }
    }
}
