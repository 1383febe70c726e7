/*
 * Delegates to a wrapped strategy and records when a success or failure was last reported.
 */
using iText.Commons.Utils;

namespace iText.Licensing.Base.Strategy {
    public sealed class TimeWrapperStrategy : IStrategy {
        /// <summary>
        /// long.MinValue means no success or failure has been reported yet; OnProcessing never
        /// updates it.
        /// </summary>
        private readonly AtomicLong lastMethodCallTime = new AtomicLong(long.MinValue);

        private readonly IStrategy strategy;

        public TimeWrapperStrategy(IStrategy strategy) {
            this.strategy = strategy;
        }

        public void OnFailure() {
            // The time is stored before delegating, so it is set even if the wrapped call throws.
            lastMethodCallTime.Set(SystemUtil.GetRelativeTimeMillis());
            strategy.OnFailure();
        }

        public void OnSuccess() {
            lastMethodCallTime.Set(SystemUtil.GetRelativeTimeMillis());
            strategy.OnSuccess();
        }

        public void OnProcessing() {
            strategy.OnProcessing();
        }

        public long GetLastMethodCallTime() {
            return lastMethodCallTime.Get();
        }
    }
}
