/*
 * Switches between two strategies depending on whether a grace period is still running, as
 * subclasses decide through IsBeforeGraceStrategy. Processing and failure go to one strategy,
 * chosen by checking the period at each call. Success goes to both, so neither keeps counting
 * failures from before it.
 */
using System;
using iText.Licensing.Base.Strategy;

namespace iText.Licensing.Base.Strategy {
    internal abstract class AbstractGraceStrategy : IStrategy {
        private readonly IStrategy beforeExpirationStrategy;

        private readonly IStrategy afterExpirationStrategy;

        protected internal AbstractGraceStrategy(IStrategy beforeExpirationStrategy, IStrategy afterExpirationStrategy) {
            this.beforeExpirationStrategy = beforeExpirationStrategy;
            this.afterExpirationStrategy = afterExpirationStrategy;
        }

        /// <exception cref="Exception"/>
        public virtual void OnSuccess() {
            // Resetting both means a success after the grace period also clears the
            // after-expiration strategy's state.
            beforeExpirationStrategy.OnSuccess();
            afterExpirationStrategy.OnSuccess();
        }

        /// <exception cref="Exception"/>
        public virtual void OnProcessing() {
            if (IsBeforeGraceStrategy()) {
                beforeExpirationStrategy.OnProcessing();
            } else {
                afterExpirationStrategy.OnProcessing();
            }
        }

        /// <exception cref="Exception"/>
        public virtual void OnFailure() {
            if (IsBeforeGraceStrategy()) {
                beforeExpirationStrategy.OnFailure();
            } else {
                afterExpirationStrategy.OnFailure();
            }
        }

        protected internal abstract bool IsBeforeGraceStrategy();
    }
}
