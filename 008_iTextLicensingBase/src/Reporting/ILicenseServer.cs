using System.Collections.Generic;
using iText.Licensing.Base.Reporting.Volume;

namespace iText.Licensing.Base.Reporting {
    /// <summary>Takes usage reports and answers the events left for each licence key and product.</summary>
    internal interface ILicenseServer {
        bool Write(IList<ProductUsage> usageList);

        IList<ProductLimitsResponse> GetRemainingEvents(IList<ProductLimitsRequest> requestList);

        LicenseServerHealthStatus HealthCheck();
    }
}
