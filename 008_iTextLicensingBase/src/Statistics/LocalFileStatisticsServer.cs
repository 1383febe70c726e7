/*
 * Statistics server that writes product statistics records to local report files through the
 * shared local-file server base, supplying the disclaimer text, the file name prefix and the
 * extension. It is a lazily created singleton: the first GetInstance call constructs it, and later
 * calls refresh its configuration through UpdateConfig instead of building a new one.
 */
using System;
using System.Collections.Generic;
using iText.Licensing.Base.Reporting;

namespace iText.Licensing.Base.Statistics {
    internal sealed class LocalFileStatisticsServer : AbstractLocalFileServer<ProductStatistics>, IStatisticsServer {
        public const String DISCLAIMER = "" +
            "Please note that the information collected by iText Statistics Reporting Mechanism is in human-readable form and available for inspection right in this file. " +
            "The Statistics Records contain timestamps and hashes which do not contain meaningful information about the environment " +
            "and are used purely for technical purposes. Please refer to the SLA at https://vendor.example/legal";

        public const String REPORT_FILE_PREFIX = "itext_statistics_data_";

        public const String REPORT_FILE_EXTENSION = "lsd";

        private static LocalFileStatisticsServer instance;

        public static LocalFileStatisticsServer GetInstance() {
            if (instance == null) {
                instance = new LocalFileStatisticsServer();
            } else {
                instance.UpdateConfig();
            }

            return instance;
        }


        private LocalFileStatisticsServer() : base() {
        }

        protected internal override String GetDisclaimer() {
            return DISCLAIMER;
        }

        protected internal override String GetReportFilePrefix() {
            return REPORT_FILE_PREFIX;
        }

        protected internal override String GetReportFileExtension() {
            return REPORT_FILE_EXTENSION;
        }

        /// <summary>
        /// The base class's WriteData result is passed back as the success flag that the sender
        /// uses to choose between resetting and increasing its wait time.
        /// </summary>
        public bool Write(IList<ProductStatistics> statisticsList) {
            return WriteData(statisticsList);
        }

        /// <summary>
        /// Returns null, so this server adds no sequence data to what the base class writes.
        /// </summary>
        protected internal override IDictionary<String, Object> CalculateSequenceData() {
            return null;
        }

        /// <summary>
        /// Drops the singleton so that the next GetInstance call builds a fresh instance rather
        /// than only updating its config.
        /// </summary>
        internal static void ResetInstance() {
            instance = null;
        }
    }
}
