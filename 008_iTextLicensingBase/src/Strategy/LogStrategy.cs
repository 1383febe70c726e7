/*
 * Logs a warning on failures, rate-limited by a counter that a success resets; processing never
 * fails.
 */
using System;
using Microsoft.Extensions.Logging;
using iText.Commons;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Strategy {
    public sealed class LogStrategy : IStrategy {
        private static readonly ILogger LOGGER = ITextLogManager.GetLogger(typeof(LogStrategy));

        private readonly long failLimit;

        private readonly String logMessage;

        private readonly AtomicLong failCounter = new AtomicLong(0L);

        public LogStrategy(String logMessage)
            : this(logMessage, 0) {
        }

        public LogStrategy(String logMessage, long failLimit) {
            this.failLimit = failLimit;
            this.logMessage = logMessage;
        }

        public void OnFailure() {
            // A first failure (counter 0) logs and sets 1. Later failures increment the counter
            // and log, resetting it to 1, only once it exceeds failLimit. With a limit of 5,
            // failures 1, 6 and 11 log; with 0, every failure does.
            if (failCounter.Get() == 0 || failCounter.IncrementAndGet() > failLimit) {
                failCounter.Set(1);
                LOGGER.LogWarning(logMessage);
            }
        }

        public void OnSuccess() {
            failCounter.Set(0);
        }

        public void OnProcessing() {
        }
    }
}
