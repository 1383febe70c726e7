/*
 * Picks the license server that usage reports go to, based on the reporting type read from
 * LicenseKeyReportingConfigurer. The remote type yields the AwsLicenseServer instance and the
 * local type yields the LocalFileLicenseServer instance; each choice is logged before it is
 * returned. If no reporting type is set, ObtainConfiguredLicenseServer throws
 * InvalidOperationException instead of falling back to a default. The factory is a stateless
 * singleton, and LicenseServerFactoryKeeper hands it out as the default factory.
 */
using System;
using System.IO;
using iText.Commons;
using iText.Commons.Actions.Contexts;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Licensefile;
using Microsoft.Extensions.Logging;

namespace iText.Licensing.Base.Reporting {
    internal sealed class LicenseServerFactory : ILicenseServerFactory {
        /// <summary>
        /// The single shared instance, created when the class is first used; the private
        /// constructor means GetInstance is the only way to reach it.
        /// </summary>
        private static readonly LicenseServerFactory INSTANCE = new LicenseServerFactory();

        private LicenseServerFactory() {
        }
        
        internal static LicenseServerFactory GetInstance() {
            return INSTANCE;
        }

        public ILicenseServer ObtainConfiguredLicenseServer() {
            ReportingType? reportingType = LicenseKeyReportingConfigurer.GetReportingType();
            // A null reporting type skips the switch and falls through to the
            // InvalidOperationException below.
            if (reportingType != null) {
                ILicenseServer licenseServer;
                switch (reportingType.Value) {
                    // The remote type can fail with LicenseKeyException when its server class
                    // cannot be loaded, and that exception propagates before the log line runs.
                    case ReportingType.remote:
                        licenseServer = TryToGetAwsLicenseServer();
                        ITextLogManager.GetLogger(typeof(LicenseServerFactory)).LogInformation("AWS license server was created.");
                        return licenseServer;
                    case ReportingType.local:
                        // LocalFileLicenseServer.GetInstance also writes a health-check record, so
                        // a failing write surfaces here as LicenseKeyException.
                        licenseServer = LocalFileLicenseServer.GetInstance();
                        ITextLogManager.GetLogger(typeof(LicenseServerFactory)).LogInformation(
                            "Local file license server was created.");
                        return licenseServer;
                }
            }
            // Reached when the type is null or matches neither case, so callers always get a
            // server or an exception, never null.
            throw new InvalidOperationException("Invalid reporting type.");
        }

        /// <summary>
        /// Wraps AwsLicenseServer.GetInstance so that a FileNotFoundException raised while loading
        /// the remote module is rethrown as LicenseKeyException, with the original exception as its
        /// cause.
        /// </summary>
        private static ILicenseServer TryToGetAwsLicenseServer() {
            try {
                return AwsLicenseServer.GetInstance();
            }
            catch (FileNotFoundException e) {
                throw new LicenseKeyException(
                    "The 'licensing-remote' module which is required for sending events to AWS server may be missing or outdated. Please ensure that you have added the appropriate version of this module and that all its transitive dependencies are also available. If you continue to get this exception, please contact our support at 'https://vendor.example/support'."
                    , e);
            }
        }
    }
}
