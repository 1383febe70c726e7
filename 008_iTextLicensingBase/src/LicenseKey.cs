using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using iText.Commons;
using iText.Commons.Actions;
using iText.Commons.Actions.Contexts;
using iText.Commons.Utils;
using iText.Licensing.Base.Actions;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Info;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Reporting;
using iText.Licensing.Base.Statistics;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base {
    /// <summary>
    /// Public API for iText KeyLicense licensing module
    /// <br /><br />
    /// Please note that this module should be loaded as first as possible.
    /// </summary>
    public sealed class LicenseKey {
        /// <summary>
        /// Opening tags of the old XML license format. They are used only to explain why a file
        /// produced no licenses.
        /// </summary>
        private const String OLD_LICENSE_OPEN_TAG = "<license";

        private const String OLD_DITO_LICENSE_OPEN_TAG = "<dito-license";

        private static readonly ILogger LOGGER = ITextLogManager.GetLogger(typeof(LicenseKey));

        /// <summary>
        /// The order matters. Version checks run first so that an incompatible setup fails before
        /// anything is registered. Statistics registration must run last so that it sees every
        /// namespace and product registered above.
        /// </summary>
        static LicenseKey() {
            CommonsVersionChecker.CheckCommonsVersion();
            try {
                // A missing remote licensing assembly raises FileNotFoundException. In that case
                // the remote check is skipped rather than failing the whole type initializer.
                LicenseKeyRemoteVersionChecker.CheckLicenseKeyRemoteVersion();
            }
            catch (FileNotFoundException) {
            }
            ProductManager.RegisterWhitelistedNamespaces();
            ProductManager.RegisterProductsContext();
            // Should be called latest to enable all namespaces and products registered above for statistics event processing.
            StatisticsEventHandler.Register();
        }

        private LicenseKey() {
        }

        // Empty constructor
        /// <summary>
        /// This methods can be used to init LicenseKey context and load license files in one call
        /// <br />
        /// Throws exception when something went wrong
        /// </summary>
        public static void Initialize() {
            // The call itself does the work by forcing the static constructor to run. The log line
            // is only a side effect.
            LOGGER.LogInformation("License key static context was initialized");
        }

        /// <summary>
        /// This methods can be used to unload complete global structure context
        /// <br/>
        /// <br/>
        /// Useful when testing
        /// </summary>
        public static void UnloadLicenses() {
            EventManager.GetInstance().OnEvent(new UnloadAllLicensesEvent());
        }

        /// <summary>
        /// This methods can be used to unload specific license file for certain product
        /// <br/>
        /// It is recommended to use constant from <see cref="ProductName"/> class
        /// </summary>
        public static void UnloadLicenseForProduct(String productName) {
            EventManager.GetInstance().OnEvent(new UnloadLicenseEvent(productName));
        }

        /// <summary>
        /// This method loads license key file as <see cref="System.IO.FileInfo"/> object
        /// <br/>
        /// into iText shared static context
        /// <br/>
        /// Throws exception when something went wrong
        /// </summary>
        public static void LoadLicenseFile(FileInfo licenseFile) {
            // A path to a file that does not exist is rejected with the same message as a null
            // argument.
            if (licenseFile == null || !FileUtil.FileExists(licenseFile.FullName)) {
                throw new ArgumentException("License file can not be null.");
            }
            try {
                using (Stream @is = FileUtil.GetInputStreamForFile(licenseFile.FullName)) {
                    LoadLicenseFile(@is);
                }
            }
            catch (System.IO.IOException e) {
                throw new LicenseKeyException(e.Message, e);
            }
        }

        /// <summary>
        /// This method loads license key file as <see cref="System.IO.Stream"/> object
        /// <br/>
        /// into iText shared static context
        /// <br/>
        /// Throws exception when something went wrong
        /// </summary>
        public static void LoadLicenseFile(Stream licenseIs) {
            if (licenseIs == null) {
                throw new ArgumentException("License file can not be null.");
            }
            String licenseFileStr;
            IList<LicenseFile> licFileList;
            try {
                licenseFileStr = LicenseKeyIoUtil.ConvertInputStreamToString(licenseIs);
            }
            catch (Exception e) {
                throw new LicenseKeyException(e.Message, e);
            }
            try {
                licFileList = LicenseFileUtil.ParseStringToLicenseFiles(licenseFileStr);
            }
            catch (Exception e) {
                throw new LicenseKeyException(e.Message, e);
            }
            // An empty result from old XML content gets a specific hint. Any other empty result
            // falls through to LoadListOfLicenses, which reports it as corrupted.
            if (licFileList == null || licFileList.IsEmpty()) {
                if (IsOldLicenseFormat(licenseFileStr)) {
                    throw new LicenseKeyException("Looks like you are trying to load the old xml-based license. The new iText modules require updated license in json format. If you have any further questions, please contact our support team: https://support.example"
                    );
                }
            }
            LoadListOfLicenses(licFileList);
        }

        /// <summary>
        /// This method retrieves all loaded licenses info.
        /// </summary>
        /// <returns>loaded licenses info</returns>
        public static IList<LicenseInfo> GetLoadedLicensesInfo() {
            IList<LicenseFile> files = LicenseFileService.GetLicenseFiles();
            var licensesInfo = new List<LicenseInfo>(files.Count);
            foreach (LicenseFile licFile in files) {
                // Passing true here may reload a newer license for each file before its info is
                // built.
                licensesInfo.Add(GetLoadedLicenseInfo(licFile, true));
            }
            return licensesInfo;
        }

        internal static void LoadLicenseFile(LicenseFile licenseFile) {
            // Add-on licenses require a core license to be loaded already. Passing false keeps
            // this check from triggering an update reload.
            if (!ProductManager.IsCoreOrCoreIndependentProduct(licenseFile) && GetLoadedLicenseInfo("itext-core", false
                ) == null) {
                throw new LicenseKeyException("License for iText Core has not been loaded. Please make sure to load iText Core license before loading license files for add-ons."
                    );
            }

            // The statistics events are sent only after the license event has been handled.
            EventManager.GetInstance().OnEvent(new LoadLicenseEvent(licenseFile));
            EventManager.GetInstance().OnEvent(new LicensingUsageStatisticsEvent(LicenseKeyProductData.GetInstance()));
            EventManager.GetInstance().OnEvent(new ProductVersionStatisticsEvent(LicenseKeyProductData.GetInstance()));
        }

        /// <summary>
        /// This method retrieves loaded license info for the specified product.
        /// </summary>
        /// <param name="productName">product to retrieve loaded license info about</param>
        /// <param name="checkingForUpdates">as far as this method is used by external clients explicitly set true</param>
        /// <returns>loaded license info for the specified product</returns>
        public static LicenseInfo GetLoadedLicenseInfo(String productName, bool checkingForUpdates) {
            return GetLoadedLicenseInfo(LicenseFileService.GetLicenseFileForProduct(productName), checkingForUpdates);
        }

        /// <summary>
        /// This method retrieves loaded license info for the specified product.
        /// </summary>
        /// <param name="productName">product to retrieve loaded license info about</param>
        /// <returns>loaded license info for the specified product</returns>
        public static LicenseInfo GetLoadedLicenseInfo(String productName) {
            return GetLoadedLicenseInfo(productName, true);
        }

        private static LicenseInfo GetLoadedLicenseInfo(LicenseFile licenseFile, bool checkingForUpdates) {
            if (licenseFile == null) {
                return null;
            }
            if (checkingForUpdates) {
                // A refresh may replace the loaded license, so the product's license is looked up
                // again below instead of reusing the argument.
                LicenseFileService.TryToLoadUpToDateLicenseFile(licenseFile);
            }
            LicenseFile actualLicenseFile = LicenseFileService.GetLicenseFileForProduct(licenseFile.GetProduct());
            // The refreshed lookup can return null if the license was unloaded in the meantime.
            IDictionary<String, long?> leftLimits = LimitsService.GetRemainingEventsLimit(actualLicenseFile);
            return LicenseInfoCreator.CreateLicenseInfo(actualLicenseFile, leftLimits);
        }

        private static void LoadListOfLicenses(IList<LicenseFile> licenseFiles) {
            if (licenseFiles == null || licenseFiles.IsEmpty()) {
                // Exception not expected in runtime because it is only occured in case of json nullable incoming parameter.
                throw new LicenseKeyException("License file was corrupted.");
            }
            // Core and core-independent licenses are loaded in a first pass so that the add-ons in
            // the same file pass the core-license check in the second pass, whatever order the
            // file lists them in.
            foreach (LicenseFile licFile in licenseFiles) {
                if (ProductManager.IsCoreOrCoreIndependentProduct(licFile)) {
                    LoadLicenseFile(licFile);
                }
            }
            foreach (LicenseFile licFile in licenseFiles) {
                if (!ProductManager.IsCoreOrCoreIndependentProduct(licFile)) {
                    LoadLicenseFile(licFile);
                }
            }
        }

        /// <summary>
        /// A plain substring test. Any content containing either tag counts as the old format, even
        /// inside JSON.
        /// </summary>
        private static bool IsOldLicenseFormat(String licenseFileStr) {
            if (licenseFileStr.Contains(LicenseKey.OLD_LICENSE_OPEN_TAG) || licenseFileStr.Contains(LicenseKey.OLD_DITO_LICENSE_OPEN_TAG
                )) {
                return true;
            }
            return false;
        }
    }
}
