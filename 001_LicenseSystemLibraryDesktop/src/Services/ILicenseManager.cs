using Slascone.Client;
using System;

namespace LicenseSystemLibrary.Desktop.Services
{
    /// <summary>
    /// Extends the Core manager with file-based and offline validation that needs desktop file
    /// access.
    /// </summary>
    public interface ILicenseManager : Core.Services.ILicenseManager
    {
        /// <summary>
        /// Validates a license file.
        /// </summary>
        /// <returns>
        /// The validation result.
        /// </returns>
        LicenseValidationResultDto ValidateLicenseFile();

        /// <summary>
        /// Validates an activation file.
        /// </summary>
        /// <param name="licenseInfo">License info</param>
        /// <param name="clientId">Client id</param>
        /// <returns>
        /// The validation result.
        /// </returns>
        LicenseValidationResultDto ValidateActivationFile(LicenseInfoDto licenseInfo, string clientId);

        /// <summary>
        /// Builds the address for requesting an activation file for this license and client. It
        /// returns a Uri and does not validate anything.
        /// </summary>
        Uri BuildActivationFileRequestUrl(LicenseInfoDto licenseInfo, string clientId);

        /// <summary>
        /// Verifies an offline license.
        /// </summary>
        /// <param name="entitlements">Entitlements</param>
        /// <returns>
        /// The validation result.
        /// </returns>
        LicenseValidationResultDto VerifyOfflineLicense(Core.Models.Entitlements entitlements = null);
    }
}
