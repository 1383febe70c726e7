/*
 * Holds one LimitManager and creates it lazily on first use. UpdateReportingConfig replaces it
 * with a new manager built for the licence server configured at that moment. Each manager gets
 * wait times from the helper and a processor that creates limit-updating strategies from the
 * loaded licence files.
 */
using System;
using System.Collections.Generic;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Reporting.Resultprocessor;
using iText.Licensing.Base.Strategy;

namespace iText.Licensing.Base.Reporting {
    /// <summary>
    /// The default reporting handler: it asks the configured licence server (through the server
    /// factory) for the events left, with a limit manager that is made again whenever the
    /// reporting configuration changes.
    /// </summary>
    internal sealed class ReportingHandler : IReportingHandler {
        private readonly IReportingHandlerHelper helper;

        /// <summary>
        /// This lock guards only the reads and writes of limitManager.
        /// </summary>
        private readonly Object syncLock = new Object();

        private LimitManager limitManager;

        internal ReportingHandler(IReportingHandlerHelper helper) {
            this.helper = helper;
        }

        public void UpdateReportingConfig() {
            lock (syncLock) {
                // If creating the manager throws, the assignment never runs and the previous
                // manager stays in place. Callers that already took the old manager keep using it.
                limitManager = CreateLimitManager();
            }
        }

        public IDictionary<String, long?> GetRemainingEvents(LicenseFile licenseFile) {
            LimitManager manager;
            lock (syncLock) {
                if (limitManager == null) {
                    limitManager = CreateLimitManager();
                }
                // The manager is taken inside the lock but called outside it. A slow server call
                // therefore does not block UpdateReportingConfig.
                manager = limitManager;
            }
            return manager.GetRemainingEvents(licenseFile);
        }

        /// <summary>Obtaining the server throws if the configured one can not be used.</summary>
        private LimitManager CreateLimitManager() {
            ILicenseServer server = LicenseServerFactoryKeeper.GetLicenseServerFactory().ObtainConfiguredLicenseServer();
            return new LimitManager(server, helper.GetInitialLeftLimitsObtainingWaitTime(),
                helper.GetMaxLeftLimitsObtainingWaitTime(), new TimeWrapperStrategiesProcessor(CreateLimitUpdatingStrategy));
        }

        private static IStrategy CreateLimitUpdatingStrategy(String productName, String eventType) {
            LicenseFile licenseFile = LicenseFileService.GetLicenseFileForProduct(productName);
            IDictionary<String, Limit> limits = licenseFile == null ? null : licenseFile.GetLimits();
            Limit limit = null;
            // The limit for the exact event type is used first, and the default event-type entry
            // only when that one is missing. For example, with limits holding only the default
            // key, event type "x" gets the default limit. With no licence file or no limits, the
            // limit stays null.
            if (limits != null && !limits.TryGetValue(eventType, out limit)) {
                limits.TryGetValue(Limit.DEFAULT_EVENT_TYPE_KEY, out limit);
            }
            return StrategyFactory.CreateLimitUpdatingUnavailabilityStrategy(limit, productName, eventType);
        }
    }
}
