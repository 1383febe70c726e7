/*
 * Throws during processing once consecutive failures pass a limit; a success resets the count.
 */
using System;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Strategy;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Strategy {
    public sealed class FailStrategy : IStrategy {
        private readonly long failLimit;

        private readonly String exceptionMessage;

        private readonly AtomicLong failCounter = new AtomicLong(0L);

        public FailStrategy(String exceptionMessage)
            : this(exceptionMessage, 0) {
        }

        public FailStrategy(String exceptionMessage, long failLimit) {
            this.failLimit = failLimit;
            this.exceptionMessage = exceptionMessage;
        }

        public void OnFailure() {
            // The counter is clamped at failLimit + 1, which keeps OnProcessing throwing while
            // stopping further growth. With failLimit 5, the sixth failure in a row makes
            // OnProcessing throw; with the default 0, the first one does.
            if (failCounter.IncrementAndGet() > failLimit) {
                failCounter.Set(failLimit + 1);
            }
        }

        public void OnSuccess() {
            failCounter.Set(0);
        }

        /// <exception cref="LicenseKeyException"/>
        public void OnProcessing() {
            if (failCounter.Get() > failLimit) {
                throw new LicenseKeyException(exceptionMessage);
            }
        }
    }
}
