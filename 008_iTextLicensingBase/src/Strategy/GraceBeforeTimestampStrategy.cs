/*
 * Grace strategy whose period ends at a fixed point, compared against the current UTC time
 * converted by DateTimeUtil.GetRelativeTime.
 */
using iText.Commons.Utils;

namespace iText.Licensing.Base.Strategy {
    internal sealed class GraceBeforeTimestampStrategy : AbstractGraceStrategy {
        /// <summary>End grace timestamp.</summary>
        private readonly long endGraceTimestamp;

        public GraceBeforeTimestampStrategy(IStrategy duringGracePeriodStrategy, IStrategy afterGracePeriodStrategy, long endGraceTimestamp)
                : base(duringGracePeriodStrategy, afterGracePeriodStrategy) {
            this.endGraceTimestamp = endGraceTimestamp;
        }

        protected internal override bool IsBeforeGraceStrategy() {
            // The end instant itself already counts as after grace.
            return DateTimeUtil.GetRelativeTime(DateTimeUtil.GetCurrentUtcTime()) < endGraceTimestamp;
        }
    }
}
