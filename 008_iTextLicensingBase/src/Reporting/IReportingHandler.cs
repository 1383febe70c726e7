using System;
using System.Collections.Generic;
using iText.Licensing.Base.Licensefile;

namespace iText.Licensing.Base.Reporting {
    /// <summary>Talks to the configured licence server on behalf of the loaded licences.</summary>
    public interface IReportingHandler {
        /// <summary>Takes up the reporting configuration now set; throws if it can not be used.</summary>
        void UpdateReportingConfig();

        /// <summary>Events left per event type for the licence file's key and product.</summary>
        IDictionary<String, long?> GetRemainingEvents(LicenseFile licenseFile);
    }
}
