/*
 * Returns fixed wait bounds to the reporting handler: reporting waits start at 10000 and
 * left-limits waits at 30000, and both are capped at 300000.
 */
namespace iText.Licensing.Base.Reporting {
    internal sealed class DefaultReportingHandlerHelper : IReportingHandlerHelper {
        private const long INITIAL_WAIT_TIME_FOR_REPORTING = 10000;

        private const long MAX_WAIT_TIME_FOR_REPORTING = 300000;

        private const long INITIAL_LEFT_LIMITS_OBTAINING_WAIT_TIME = 30000;

        private const long MAX_LEFT_LIMITS_OBTAINING_WAIT_TIME = 300000;

        public long GetInitialLeftLimitsObtainingWaitTime() {
            return INITIAL_LEFT_LIMITS_OBTAINING_WAIT_TIME;
        }

        public long GetMaxLeftLimitsObtainingWaitTime() {
            return MAX_LEFT_LIMITS_OBTAINING_WAIT_TIME;
        }

        public long GetInitialWaitTimeForReporting() {
            return INITIAL_WAIT_TIME_FOR_REPORTING;
        }

        public long GetMaxWaitTimeForReporting() {
            return MAX_WAIT_TIME_FOR_REPORTING;
        }
    }
}
