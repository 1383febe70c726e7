/*
 * Checks desktop licensing state from three sources: signed license and activation XML files in
 * one local folder, and an offline license fetched through the client wrapper. Each check returns
 * a LicenseValidationResultDto with an HTTP-style status code, a message and, on failure, a
 * LicenseError. Every validator runs its checks in a fixed order and stops at the first failure,
 * so the message names the first problem found. ValidateActivationFile and
 * BuildActivationFileRequestUrl take a LicenseInfoDto, the type ValidateLicenseFile returns in
 * LicenseInfo, and use its license key. GetFirstAvailableLicense picks, from licenses the caller
 * already holds, the first that passes both the seat check and the version check.
 */
using Autofac;
using LicenseSystemLibrary.Core;
using LicenseSystemLibrary.Core.Models;
using LicenseSystemLibrary.Core.Abstractions;
using LicenseSystemLibrary.Core.Services;
using Microsoft.Extensions.Logging;
using Slascone.Client;
using Slascone.Client.Xml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;

namespace LicenseSystemLibrary.Desktop.Services
{
    /// <summary>
    /// License validation and activation service for desktop applications
    /// </summary>
    public class LicenseManager : LicenseManagerBase, ILicenseManager
    {
        /// <summary>
        /// Same instance handed to the base constructor, kept here as the wrapper interface for
        /// signature checks, XML reads and the offline license call.
        /// </summary>
        private readonly ISlasconeClientWrapper _desktopClient;
        private readonly string _appDataFolder;
        private readonly string _licenseFileName;
        private readonly string _activationFileName;
        private readonly Guid _isvId;
        private readonly string _apiBaseUrl;
        /// <summary>
        /// All expiry and freeride checks read the current UTC time through this injected clock
        /// rather than from the system clock directly.
        /// </summary>
        private readonly ISystemClock _clock;
        /// <summary>
        /// Supplies the running software version that CheckVersionCompliance compares against a
        /// license's prioritized release.
        /// </summary>
        private readonly IEnvironmentInfo _env;

        public LicenseManager(ISlasconeClientWrapper slasconeClient,
            SlasconeSettings settings,
            Microsoft.Extensions.Logging.ILogger<LicenseManager> logger,
            ISystemClock clock,
            IEnvironmentInfo environmentInfo)
            : base(slasconeClient, settings.ProductId, logger)
        {
            _desktopClient = slasconeClient;
            _apiBaseUrl = settings.ApiBaseUrl;
            _isvId = settings.IsvId;
            // The license file and the activation file are both looked up in this one folder. When
            // settings give no folder it falls back to the user's roaming application data folder,
            // and the two file names fall back to defaults the same way.
            _appDataFolder = settings.AppDataFolder ?? Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            _licenseFileName = settings.LicenseFileName ?? "LicenseFile.xml";
            _activationFileName = settings.ActivationFileName ?? "ActivationFile.xml";
            _clock = clock;
            _env = environmentInfo;
        }

        /// <summary>
        /// Gets the first license that has seats availability and version compliance
        /// </summary>
        public override async Task<LicenseDto> GetFirstAvailableLicense(
            string userId,
            ICollection<LicenseDto> userLicenses,
            ICollection<string> features)
        {
            // Every license's seat check is started at once and awaited together, so all seat
            // checks run even when an early license would qualify. FirstOrDefault then walks the
            // results in input order, not in the order they finished, so the caller's ordering
            // sets priority.
            var library = (await Task
                    .WhenAll(userLicenses.Select(async l => new
                    {
                        License = l,
                        AreSeatsAvailable = await AreSeatsAvailable(l, GetLicenseLimitations(l, features), userId)
                            .ConfigureAwait(false),
                        IsVersionCompliant = CheckVersionCompliance(l)
                    })).ConfigureAwait(false))
                .FirstOrDefault(x => x.AreSeatsAvailable && x.IsVersionCompliant);

            if (library?.License != null)
            {
                return library.License;
            }

            // An empty collection, or one in which no license passes both checks, ends here rather
            // than returning null.
            throw new AvailableLicenseNotFoundException("No available licenses found.");
        }

        /// <summary>
        /// Check if license version is compliant
        /// </summary>
        private bool CheckVersionCompliance(LicenseDto l)
        {
            // A license with no prioritized release places no version limit.
            if (string.IsNullOrEmpty(l.Prioritized_software_release))
            {
                return true;
            }

            // Only the major part of the running version counts, and a version string that does
            // not parse gives a major of 0. Example: software 3.2.1 against release "2" gives 3 <=
            // 2, which is not compliant; against "3" it is compliant.
            var majVersion = Version.TryParse(_env.SoftwareVersion, out var version) ? version.Major : 0;
            // A release that is not a plain integer, such as "2.1", is also treated as no limit.
            if (!int.TryParse(l.Prioritized_software_release, out var licVersion))
            {
                return true;
            }

            // valid while current maj version does not exceed license maj version
            return majVersion <= licVersion;
        }

        /// <summary>
        /// Validates LicenseFile.xml (signature + product match + expiration).
        /// </summary>
        public LicenseValidationResultDto ValidateLicenseFile()
        {
            var result = new LicenseValidationResultDto { StatusCode = 200, Message = "Valid license file" };
            var licensePath = Path.Combine(_appDataFolder, _licenseFileName);

            if (!File.Exists(licensePath))
            {
                result.StatusCode = 404;
                result.Message = "License file not found";
                result.Error = new LicenseError { Message = result.Message };
                return result;
            }

            // The signature is checked before the file is parsed, so a file that fails it is never
            // read into a result.
            if (!_desktopClient.IsFileSignatureValid(licensePath))
            {
                result.StatusCode = 400;
                result.Message = "License file invalid: signature check failed!";
                result.Error = new LicenseError { Message = result.Message };
                return result;
            }

            // LicenseInfo is attached before the product and expiry checks, so the 400 results
            // below still carry the parsed license.
            var license = _desktopClient.ReadLicenseFile(licensePath);
            result.LicenseInfo = license;

            if (license.Product_id != _productId)
            {
                result.StatusCode = 400;
                result.Message = "License file invalid: product ID mismatch!";
                result.Error = new LicenseError { Message = result.Message };
                return result;
            }

            // A license with no expiration date counts as expired. This last check does not return
            // early; it falls through to the shared return with its 400 status.
            if (!license.Expiration_date_utc.HasValue || license.Expiration_date_utc.Value < _clock.UtcNow.UtcDateTime)
            {
                result.StatusCode = 400;
                result.Message = "License file invalid: license is expired!";
                result.Error = new LicenseError { Message = result.Message };
            }

            return result;
        }

        /// <summary>
        /// Validates ActivationFile.xml (signature + license-client match).
        /// </summary>
        public LicenseValidationResultDto ValidateActivationFile(Slascone.Client.LicenseInfoDto licenseInfo, string clientId)
        {
            var activationPath = Path.Combine(_appDataFolder, _activationFileName);
            var result = new LicenseValidationResultDto { StatusCode = 200, Message = "Valid activation file" };

            if (!File.Exists(activationPath))
            {
                result.StatusCode = 404;
                result.Message = "Activation file not found";
                result.Error = new LicenseError { Message = result.Message };
                return result;
            }

            if (!_desktopClient.IsFileSignatureValid(activationPath))
            {
                result.StatusCode = 400;
                result.Message = "Activation file invalid: signature check failed!";
                result.Error = new LicenseError { Message = result.Message };
                return result;
            }

            var activation = _desktopClient.ReadActivationFile(activationPath);

            // The key is compared with the one in the license info passed in, using ordinal string
            // equality. Unlike ValidateLicenseFile, this result never has LicenseInfo set.
            if (activation.License_key != licenseInfo.License_key)
            {
                result.StatusCode = 400;
                result.Message = "Activation file invalid: license key does not match license file!";
                result.Error = new LicenseError { Message = result.Message };
                return result;
            }

            // The client id check comes last and falls through to the shared return with its 400
            // status.
            if (activation.Client_id != clientId)
            {
                result.StatusCode = 400;
                result.Message = "Activation file invalid: client id mismatch!";
                result.Error = new LicenseError { Message = result.Message };
            }

            return result;
        }

        /// <summary>
        /// Builds the URL for requesting an offline activation file.
        /// </summary>
        public Uri BuildActivationFileRequestUrl(Slascone.Client.LicenseInfoDto licenseInfo, string clientId)
        {
            var url = new StringBuilder();
            // Trailing slashes are trimmed so the fixed path joins the base with exactly one
            // separator. Every query value is escaped, a null licenseInfo yields an empty
            // license_key, and file_name is always the fixed value LicenseActivation.
            url.Append(_apiBaseUrl.TrimEnd('/'))
                .Append($"/api/v2/isv/{_isvId}/provisioning/activations/offline?")
                .Append($"{"product_id"}={Uri.EscapeDataString(_productId.ToString())}&")
                .Append($"{"license_key"}={Uri.EscapeDataString(licenseInfo?.License_key ?? string.Empty)}&")
                .Append($"{"file_name"}={Uri.EscapeDataString("LicenseActivation")}&")
                .Append($"{"client_id"}={Uri.EscapeDataString(clientId)}");

            return new Uri(url.ToString());
        }

        /// <summary>
        /// Verifies the offline license.
        /// </summary>
        /// <param name="entitlements">Optional entitlements to verify against the license</param>
        /// <returns>Validation result with license information or error details</returns>
        public LicenseValidationResultDto VerifyOfflineLicense(Entitlements entitlements = null)
        {
            var result = new LicenseValidationResultDto { StatusCode = 200, Message = "Valid offline license" };

            // The offline license comes from the wrapper rather than from a path. A non-200 status
            // or a missing result is passed through with the wrapper's own status and error id, or
            // with a generic message when the wrapper gives no error.
            var response = _desktopClient.GetOfflineLicense();
            if (response.StatusCode != 200 || response.Result == null)
            {
                result.StatusCode = response.StatusCode;
                result.Message = response.Error?.Message ?? "Failed to retrieve offline license";
                result.Error = new LicenseError { ErrorId = response.Error?.Id, Message = result.Message };
                return result;
            }

            var license = response.Result;

            if (license.Product_id != _productId)
            {
                result.StatusCode = 400;
                result.Message = "Offline license invalid: product ID mismatch!";
                result.Error = new LicenseError { Message = result.Message };
                return result;
            }

            // As with the license file, a missing expiration date counts as expired.
            if (!license.Expiration_date_utc.HasValue || license.Expiration_date_utc.Value < _clock.UtcNow.UtcDateTime)
            {
                result.StatusCode = 400;
                result.Message = "Offline license invalid: license is expired!";
                result.Error = new LicenseError { Message = result.Message };
                return result;
            }

            // Freeride is measured in days since the license was created. Example: created 10 days
            // ago with Freeride 7 gives 10 > 7 and fails. When either the creation date or the
            // freeride value is missing, the check is skipped.
            if (license.Created_date_utc.HasValue)
            {
                var lastPing = _clock.UtcNow.UtcDateTime - license.Created_date_utc.Value;
                if (license.Freeride.HasValue && lastPing.TotalDays > license.Freeride.Value)
                {
                    result.StatusCode = 400;
                    result.Message = "Offline license invalid: freeride period has been exceeded!";
                    result.Error = new LicenseError { Message = result.Message };
                    return result;
                }
            }

            if (entitlements != null)
            {
                // Each requested feature needs a license feature with the same name that is also
                // active; a matching but inactive feature fails just like a missing one.
                foreach (var feature in entitlements.Features)
                {
                    if (license.Features == null ||
                        license.Features.All(f => f.Name != feature || !f.Is_active))
                    {
                        result.StatusCode = 400;
                        result.Message = $"Offline license invalid: feature '{feature}' not found or inactive!";
                        result.Error = new LicenseError { Message = result.Message };
                        return result;
                    }
                }

                foreach (var limitation in entitlements.Limitations)
                {
                    // A limitation passes when one with the requested name exists and either has
                    // no value or has a value above zero. Example: a value of 0 fails, while a
                    // null value passes.
                    if (license.Limitations == null ||
                        license.Limitations.All(l => l.Name != limitation || (l.Value.HasValue && l.Value <= 0)))
                    {
                        result.StatusCode = 400;
                        result.Message = $"Offline license invalid: limitation '{limitation}' not found!";
                        result.Error = new LicenseError { Message = result.Message };
                        return result;
                    }
                }
            }

            // LicenseInfo is set only on full success here, unlike ValidateLicenseFile.
            result.LicenseInfo = license;
            return result;
        }
    }

    /// <summary>
    /// Result shared by every validator above. StatusCode is 200 when valid, 404 for a missing file
    /// and 400 for a failed check, except that offline fetch failures carry the wrapper's status.
    /// Error is null on success.
    /// </summary>
    public class LicenseValidationResultDto
    {
        public int StatusCode { get; set; }
        public string Message { get; set; } = "";
        public Slascone.Client.LicenseInfoDto LicenseInfo { get; set; }
        public LicenseError Error { get; set; }
    }
}
