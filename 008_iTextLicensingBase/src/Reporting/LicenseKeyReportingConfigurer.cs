/*
 * Holds process-wide reporting settings: remote or local reporting, the local report directory and
 * per-product statistics switches. Values set through the API take precedence over lookups by a
 * property-style name and then an environment-variable name. License data limits which reporting
 * types are allowed. Each change is pushed to the reporting handler and undone if that update
 * throws.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using iText.Commons.Actions;
using iText.Commons.Utils;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Statistics;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base.Reporting {
    public sealed class LicenseKeyReportingConfigurer {
        public const String REMOTE_REPORTING_TYPE = "remote";

        public const String LOCAL_REPORTING_TYPE = "local";

        private const String REPORTING_TYPE_ENVIRONMENT_VARIABLE_NAME = "ITEXT_LICENSE_VOLUME_REPORTING_TYPE";

        private const String REPORTING_TYPE_PROPERTY_NAME = "itext.license.volume.reporting.type";

        private const String LOCAL_FILE_DIR_PATH_ENVIRONMENT_VARIABLE_NAME = "ITEXT_LICENSE_VOLUME_REPORTING_DIRECTORY";

        private const String LOCAL_FILE_DIR_PATH_PROPERTY_NAME = "itext.license.volume.reporting.directory";

        private const String DEFAULT_REPORTING_TYPE = REMOTE_REPORTING_TYPE;
        
        /// <summary>
        /// Every known type; used to reject unknown configured strings and to restore the allowed
        /// set when the license sets no restriction.
        /// </summary>
        private static readonly ICollection<String> ALL_REPORTING_TYPES_SET = JavaCollectionsUtil.UnmodifiableSet(new HashSet<string>(JavaUtil.ArraysAsList(new string[] { REMOTE_REPORTING_TYPE
            , LOCAL_REPORTING_TYPE })));

        private static readonly Object SYNC_LOCK = new Object();

        /// <summary>
        /// Set only through the API; null means the type is looked up by name and falls back to a
        /// default.
        /// </summary>
        private static String reportingType = null;
        
        /// <summary>
        /// Starts with all types and is replaced by UpdateLicenseData whenever license data
        /// changes.
        /// </summary>
        private static readonly ICollection<String> allowedReportingTypes = new HashSet<String>(ALL_REPORTING_TYPES_SET);

        private static String localFileDir;

        /// <summary>
        /// A product with no entry, or with a null or false entry, counts as disabled.
        /// </summary>
        private static readonly IDictionary<String, bool?> statisticsEnabledForProduct = new ConcurrentDictionary<String, bool?>();

        private LicenseKeyReportingConfigurer() {
        }

        public static void UseRemoteReporting() {
            TryUpdateReporting(DEFAULT_REPORTING_TYPE, null);
        }

        /// <summary>
        /// A null directory is accepted here and resolved later by name lookup; a given directory
        /// is created and checked now, and any failure is rethrown as ArgumentException with the
        /// same message.
        /// </summary>
        public static void UseLocalReporting(String directoryToWritePath) {
            if (directoryToWritePath != null) {
                try {
                    CheckLocalFileReportingDirectory(directoryToWritePath);
                } catch (Exception e) {
                    throw new ArgumentException(e.Message);
                }
            }
            TryUpdateReporting(LOCAL_REPORTING_TYPE, directoryToWritePath);
        }

        /// <summary>
        /// Clears both API settings so later lookups fall back to the named settings and defaults.
        /// </summary>
        public static void ResetApiConfiguration() {
            TryUpdateReporting(null, null);
        }

        /// <summary>
        /// An unknown looked-up string is skipped, not rejected. With no usable value, remote is
        /// chosen if allowed, otherwise the first allowed type in set order. Whatever is chosen
        /// must be allowed; for example, "local" under a license allowing only "remote" throws.
        /// </summary>
        public static ReportingType? GetReportingType() {
            String resultTypeStr;
            if (reportingType != null) {
                resultTypeStr = reportingType;
            } else {
                resultTypeStr = SystemUtil.GetEnvironmentVariable(REPORTING_TYPE_PROPERTY_NAME);
                if (resultTypeStr == null || IsIncorrectReportingTypeStr(resultTypeStr)) {
                    resultTypeStr = SystemUtil.GetEnvironmentVariable(REPORTING_TYPE_ENVIRONMENT_VARIABLE_NAME);
                }
                if (resultTypeStr == null || IsIncorrectReportingTypeStr(resultTypeStr)) {
                    if (LicenseKeyExtensions.IsEmpty(allowedReportingTypes)) {
                        throw new LicenseKeyException("Available reporting types collection is empty.");
                    }
                    resultTypeStr = allowedReportingTypes.Contains(REMOTE_REPORTING_TYPE) ? REMOTE_REPORTING_TYPE : LicenseKeyExtensions.ToArray(allowedReportingTypes)[0];
                }
            }
            if (!allowedReportingTypes.Contains(resultTypeStr)) {
                throw new LicenseKeyException(MessageFormatUtil.Format("Your current license does not allow reporting type {0}."
                    , resultTypeStr));
            }
            return LicenseFileUtil.ParseStringToReportingType(resultTypeStr);
        }

        /// <summary>
        /// Order is the API value, then the property-style name, then the environment variable; the
        /// directory is created and must be readable and writable, or this throws.
        /// </summary>
        public static String GetLocalFileRootDir() {
            String localFileDirToCheck = localFileDir;
            if (localFileDirToCheck == null) {
                localFileDirToCheck = SystemUtil.GetEnvironmentVariable(LOCAL_FILE_DIR_PATH_PROPERTY_NAME);
            }
            if (localFileDirToCheck == null) {
                localFileDirToCheck = SystemUtil.GetEnvironmentVariable(LOCAL_FILE_DIR_PATH_ENVIRONMENT_VARIABLE_NAME);
            }
            CheckLocalFileReportingDirectory(localFileDirToCheck);
            return localFileDirToCheck;
        }

        public static bool IsStatisticsEnabledForProduct(String productName) {
            if (LicenseKeyProductData.GetInstance().GetProductName().Equals(productName)) {
                throw new LicenseKeyException("Statistics cannot be enabled or disabled for licensekey module itself. "
                    + "Licensekey statistics is considered enabled if statistics is enabled for at least one module "
                    + "for which license file is loaded. Otherwise it is considered disabled.");
            }
            // The nullable entry compares equal to true only when it was explicitly set to true.
            return (bool)(statisticsEnabledForProduct.Get(productName) == true);
        }

        /// <summary>
        /// Enabling fires both statistics events at once; disabling stores false and fires nothing.
        /// </summary>
        public static void OverrideStatisticsSendingForProduct(String productName, bool sendStatistics
            ) {
            if (LicenseKeyProductData.GetInstance().GetProductName().Equals(productName)) {
                throw new LicenseKeyException("Statistics cannot be enabled or disabled for licensekey module itself. "
                    + "Licensekey statistics is considered enabled if statistics is enabled for at least one module "
                    + "for which license file is loaded. Otherwise it is considered disabled.");
            }
            statisticsEnabledForProduct.Put(productName, sendStatistics);
            if (sendStatistics) {
                EventManager.GetInstance().OnEvent(new LicensingUsageStatisticsEvent(LicenseKeyProductData
                    .GetInstance()));
                EventManager.GetInstance().OnEvent(new ProductVersionStatisticsEvent(LicenseKeyProductData
                    .GetInstance()));
            }
        }

        /// <summary>
        /// Rebuilt under the lock; missing reporting data in the license restores all types.
        /// </summary>
        internal static void UpdateLicenseData(EventReporting eventReporting) {
            lock (SYNC_LOCK) {
                allowedReportingTypes.Clear();
                if (eventReporting != null && eventReporting.GetReportingType() != null) {
                    foreach (ReportingType? allowedReportingType in eventReporting.GetReportingType()) {
                        allowedReportingTypes.Add(allowedReportingType.ToString());
                    }
                } else {
                    LicenseKeyExtensions.AddAll(allowedReportingTypes, ALL_REPORTING_TYPES_SET);
                }
            }
        }

        private static bool IsIncorrectReportingTypeStr(String reportingType) {
            return !ALL_REPORTING_TYPES_SET.Contains(reportingType);
        }

        /// <summary>
        /// Creates the directory first, so only a path that still cannot exist or be read and
        /// written is rejected.
        /// </summary>
        private static void CheckLocalFileReportingDirectory(String path) {
            if (path == null) {
                throw new LicenseKeyException("Using local file reporting without specified reports root directory is forbidden."
                    );
            }
            FileUtil.CreateDirectories(path);
            if (!FileUtil.DirectoryExists(path) || !PortingUtils.CanReadAndWriteInDirectory(path)) {
                throw new LicenseKeyException("Specified local file reporting root directory is invalid.");
            }
        }

        /// <summary>
        /// New values are stored before the handler update, so any lookup during it sees them. If
        /// the update or an event throws, both values are restored and the exception propagates.
        /// </summary>
        private static void TryUpdateReporting(String reportingTypeToSet, String localFileDirToSet) {
            String oldReportingType = reportingType;
            String oldLocalFileDir = localFileDir;
            reportingType = reportingTypeToSet;
            localFileDir = localFileDirToSet;
            try {
                ReportingHandlerKeeper.GetReportingHandler().UpdateReportingConfig();
                EventManager.GetInstance().OnEvent(new LicensingUsageStatisticsEvent(LicenseKeyProductData
                    .GetInstance()));
                EventManager.GetInstance().OnEvent(new ProductVersionStatisticsEvent(LicenseKeyProductData
                    .GetInstance()));
            } catch (Exception) {
                localFileDir = oldLocalFileDir;
                reportingType = oldReportingType;
                throw;
            }
        }
    }
}
