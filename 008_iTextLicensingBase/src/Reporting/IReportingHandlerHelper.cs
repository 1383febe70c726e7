namespace iText.Licensing.Base.Reporting {
    /// <summary>Wait times, in milliseconds, between calls to the licence server.</summary>
    internal interface IReportingHandlerHelper {
        long GetInitialLeftLimitsObtainingWaitTime();

        long GetMaxLeftLimitsObtainingWaitTime();

        long GetInitialWaitTimeForReporting();

        long GetMaxWaitTimeForReporting();
    }
}
