/*
 * Holds one shared ProductData object that describes the licensing library, built once from the
 * constants below. GetInstance returns that same object on every call, and
 * LicenseKeyRemoteVersionChecker compares the remote module's version against its version.
 */
using System;
using iText.Commons.Actions.Data;

namespace iText.Licensing.Base {
    /// <summary>Details of licensing library.</summary>
    public sealed class LicenseKeyProductData {
        private const String LICENSE_KEY_PUBLIC_PRODUCT_NAME = "License Key";

        private const String LICENSE_KEY_PRODUCT_NAME = "licensekey";

        private const String LICENSE_KEY_VERSION = "4.1.1";

        private const int LICENSE_KEY_COPYRIGHT_SINCE = 2000;

        private const int LICENSE_KEY_COPYRIGHT_TO = 2023;

        private static readonly ProductData LICENSE_KEY_PRODUCT_DATA = new ProductData(LICENSE_KEY_PUBLIC_PRODUCT_NAME
            , LICENSE_KEY_PRODUCT_NAME, LICENSE_KEY_VERSION, LICENSE_KEY_COPYRIGHT_SINCE, LICENSE_KEY_COPYRIGHT_TO);

        /// <summary>
        /// The constructor is private, so the class is used only through its static members.
        /// </summary>
        private LicenseKeyProductData() {
        }

        /// <returns>instance of ProductData class with data about licensing library.</returns>
        public static ProductData GetInstance() {
            return LICENSE_KEY_PRODUCT_DATA;
        }
    }
}
