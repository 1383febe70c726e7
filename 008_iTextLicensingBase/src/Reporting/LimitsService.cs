using System;
using System.Collections.Generic;
using iText.Licensing.Base.Licensefile;

namespace iText.Licensing.Base.Reporting {
    /// <summary>Class that provides all methods that can retrieve product limits from a license file.</summary>
    public sealed class LimitsService {

        private LimitsService() {
        }

        /// <summary>Method retrieves the left events limit for a given license file.</summary>
        /// <remarks>
        /// Method retrieves the left events limit for a given license file. It uses a remote server if
        /// remote reporting type is used and then asks it for the limit.
        /// It is recommended to not use this method too often in a row as it may yield some traffic.
        /// </remarks>
        /// <param name="licenseFile">the license file for which the events limit is to be retrieved</param>
        /// <returns>events limit.</returns>
        public static IDictionary<String,long?> GetRemainingEventsLimit(LicenseFile licenseFile) {
            // Goes through the current reporting handler, so the answer comes from whichever
            // server is configured and may trigger a refresh.
            return ReportingHandlerKeeper.GetReportingHandler().GetRemainingEvents(licenseFile);
        }
    }
}
