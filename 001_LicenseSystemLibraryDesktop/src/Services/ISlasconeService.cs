using LicenseSystemLibrary.Core.Models;
using Slascone.Client;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Desktop.Services
{
    /// <summary>
    /// Extends the Core service with desktop license file, activation file and offline license
    /// operations.
    /// </summary>
    public interface ISlasconeService : Core.Services.ISlasconeService
    {
        /// <summary>
        /// Checks a license against the API
        /// </summary>
        /// <param name="limitations">Limitation collection.</param>
        /// <returns>
        /// The license check result.
        /// </returns>
        Task<Core.Models.LicenseCheckResultDto> CheckLicense(string userId, ICollection<string> limitations);

        /// <summary>
        /// Validates the license file.
        /// </summary>
        /// <returns>
        /// The validation result.
        /// </returns>
        LicenseValidationResultDto ValidateLicenseFile();

        /// <summary>
        /// Validates the activation file.
        /// </summary>
        /// <param name="activationFilePath">License info.</param>
        /// <returns>The validation result.</returns>
        LicenseValidationResultDto ValidateActivationFile(LicenseInfoDto activationFilePath);

        /// <summary>
        /// Unlike the manager's version, this takes no client id.
        /// </summary>
        System.Uri GetActivationFileRequestUrl(LicenseInfoDto licenseInfo);

        /// <summary>
        /// Takes no entitlements argument, unlike the manager's VerifyOfflineLicense.
        /// </summary>
        LicenseValidationResultDto VerifyOfflineLicense();
    }
}
