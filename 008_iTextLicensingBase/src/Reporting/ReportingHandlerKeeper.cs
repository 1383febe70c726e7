namespace iText.Licensing.Base.Reporting {
    /// <summary>Static holder of the reporting handler; it can be replaced and restored, for example in tests.</summary>
    internal sealed class ReportingHandlerKeeper {
        private static readonly IReportingHandler DEFAULT_HANDLER = new ReportingHandler(new DefaultReportingHandlerHelper());

        private static IReportingHandler reportingHandler = DEFAULT_HANDLER;

        private ReportingHandlerKeeper() {
        }

        internal static IReportingHandler GetReportingHandler() {
            return reportingHandler;
        }

        internal static void SetReportingHandler(IReportingHandler handler) {
            reportingHandler = handler;
        }

        internal static void RestoreDefaultReportingHandler() {
            reportingHandler = DEFAULT_HANDLER;
        }
    }
}
