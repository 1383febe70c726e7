/*
 * Grace strategy whose period restarts at every success and first runs from construction time.
 */
using iText.Commons.Utils;

namespace iText.Licensing.Base.Strategy {
    internal sealed class GraceFromLastSuccessStrategy : AbstractGraceStrategy {
        /// <summary>Time of the last success.</summary>
        private readonly AtomicLong lastSuccessTime;

        /// <summary>Grace period in milliseconds.</summary>
        private readonly long gracePeriod;

        public GraceFromLastSuccessStrategy(IStrategy duringGracePeriodStrategy, IStrategy afterGracePeriodStrategy,
            long gracePeriod)
            : base(duringGracePeriodStrategy, afterGracePeriodStrategy) {
            this.gracePeriod = gracePeriod;
            // Grace starts counting from creation, as if a success had just happened.
            lastSuccessTime = new AtomicLong(SystemUtil.GetRelativeTimeMillis());
        }

        public override void OnSuccess() {
            lastSuccessTime.Set(SystemUtil.GetRelativeTimeMillis());
            base.OnSuccess();
        }

        protected internal override bool IsBeforeGraceStrategy() {
            // With gracePeriod 60000 and the last success at 1000, at time 61000 the difference
            // equals the period, so the after-grace strategy is used.
            return SystemUtil.GetRelativeTimeMillis() - lastSuccessTime.Get() < gracePeriod;
        }
    }
}
