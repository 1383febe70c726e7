/*
 * Turns a parsed LicenseFile and a map of remaining event limits into a LicenseInfo summary.
 * CreateLicenseInfo checks that limits exist and that the expiration date parses, then hands limit
 * details to LimitsUtils and maps the license type through CreateLicenseType. Every validation
 * failure surfaces as an InvalidOperationException that names the product or type.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Utils;
using iText.Licensing.Base.Info;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base {
    internal sealed class LicenseInfoCreator {
        private LicenseInfoCreator() {
        }

        public static LicenseInfo CreateLicenseInfo(LicenseFile licenseFile, IDictionary<String, long?> leftLimits) {
            // This check runs before the date is parsed, so a missing limits block is reported
            // even when the date is also invalid.
            if (licenseFile.GetLimits() == null) {
                throw new InvalidOperationException(MessageFormatUtil.Format("Can not find limit for product \"{0}\".", licenseFile
                    .GetProduct()));
            }
            DateTime expirationDate;
            // A parse failure of any type is replaced by an InvalidOperationException, and the
            // original exception is not attached as its cause.
            try {
                expirationDate = DateTimeUtil.ParseWithDefaultPattern(licenseFile.GetExpirationDate());
            }
            catch (Exception) {
                throw new InvalidOperationException(MessageFormatUtil.Format("Invalid expire date for license file which corresponds to \"{0}\" product."
                    , licenseFile.GetProduct()));
            }
            EventsLimitInfo limitInfo = LimitsUtils.CreateLimitsInfo(licenseFile, leftLimits);
            LicenceTypeInfo typeInfo = CreateLicenseType(licenseFile.GetLicenseType());
            return new LicenseInfo(licenseFile.GetProduct(), expirationDate, typeInfo, limitInfo);
        }

        /// <summary>
        /// Maps each of the four known LicenseType values to its LicenceTypeInfo; a null type or
        /// any other value throws, so the result is never null.
        /// </summary>
        private static LicenceTypeInfo CreateLicenseType(LicenseType? licenseType) {
            LicenceTypeInfo licenceType;
            if (licenseType != null) {
                switch (licenseType) {
                    case LicenseType.oem: {
                        licenceType = LicenceTypeInfo.OEM;
                        break;
                    }

                    case LicenseType.nonproduction: {
                        licenceType = LicenceTypeInfo.NON_PRODUCTION;
                        break;
                    }

                    case LicenseType.production: {
                        licenceType = LicenceTypeInfo.PRODUCTION;
                        break;
                    }

                    case LicenseType.trial: {
                        licenceType = LicenceTypeInfo.TRIAL;
                        break;
                    }

                    default: {
                        throw new InvalidOperationException(MessageFormatUtil.Format("Unexpected license type \"{0}\".", licenseType
                            ));
                    }
                }
            }
            else {
                throw new InvalidOperationException(MessageFormatUtil.Format("Unexpected license type \"{0}\".", licenseType
                    ));
            }
            return licenceType;
        }
    }
}
