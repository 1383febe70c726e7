using System;
using iText.Commons.Utils;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Reporting;
using iText.Licensing.Base.Strategy;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base.Actions {
    /// <summary>
    /// Loads one licence file for its product. The file must carry a valid signature; an expired
    /// file goes through its expiration strategy, which may refuse it. Only then does the product
    /// get its licence processor.
    /// </summary>
    public sealed class LoadLicenseEvent : AbstractLicenseConfigurationEvent {
        private readonly LicenseFile licenseFile;

        public LoadLicenseEvent(LicenseFile licenseFile) {
            this.licenseFile = licenseFile;
        }

        protected internal override void DoSynchronizedAction() {
            try {
                SigningUtil.CheckSignature(licenseFile);
            }
            catch (TypeInitializationException e) {
                // The signing certificate could not be read, so no signature can be verified.
                throw e.InnerException as LicenseKeyException ?? new LicenseKeyException(e.Message, e);
            }
            DateTime expireDate;
            try {
                expireDate = DateTimeUtil.ParseWithDefaultPattern(licenseFile.GetExpirationDate());
            }
            catch (Exception e) {
                throw new LicenseKeyException(MessageFormatUtil.Format("Invalid expire date for license file which corresponds to \"{0}\" product."
                    , licenseFile.GetProduct()), e);
            }
            if (expireDate < DateTimeUtil.GetCurrentUtcTime()) {
                IStrategy expirationStrategy = StrategyFactory.CreateLicenseFileExpirationStrategy(licenseFile.GetProduct(),
                    licenseFile.GetOnExpiration(), expireDate, licenseFile.GetGracePeriod());
                expirationStrategy.OnFailure();
                try {
                    expirationStrategy.OnProcessing();
                }
                catch (LicenseKeyException e) {
                    throw new LicenseFileExpiredException(e);
                }
                if (expirationStrategy is AgplStrategy) {
                    // The product has been switched to its AGPL version instead of loading the file.
                    return;
                }
            }
            AddProcessor(new LicenseITextProductEventProcessor(licenseFile));
            LicenseKeyReportingConfigurer.UpdateLicenseData(licenseFile.GetEventReporting());
        }
    }
}
