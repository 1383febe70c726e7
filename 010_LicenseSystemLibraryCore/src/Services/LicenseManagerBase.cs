/*
 * Finds a usable license for a user through the Slascone client wrapper. It first fetches the
 * user's active licenses for a product, then keeps those that hold the requested feature names
 * and/or limitation names. On the limitation paths it checks each remaining license's consumption
 * balance and returns the first one that still has seats. Each stage that fails throws its own
 * license exception, which LicenseExceptionHandler can turn into a result. Instance state is the
 * client, product id and logger, plus a semaphore that bounds how many seat checks run at once.
 */
using LicenseSystemLibrary.Core.Models;
using Microsoft.Extensions.Logging;
using Slascone.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LicenseSystemLibrary.Core.Infrastructure;

namespace LicenseSystemLibrary.Core.Services
{
    public abstract class LicenseManagerBase : ILicenseManager
    {
        protected readonly ISlasconeClientWrapper _slasconeClient;
        protected readonly Guid _productId;
        protected readonly ILogger _logger;

        /// <summary>
        /// GetFirstAvailableLicense starts one seat check per license; this semaphore lets at most
        /// 10 run at once, counted across all callers of this instance.
        /// </summary>
        private readonly SemaphoreSlim _seatCheckThrottle = new SemaphoreSlim(10, 10);

        protected LicenseManagerBase(ISlasconeClientWrapper slasconeClient, Guid productId, ILogger logger)
        {
            _slasconeClient = slasconeClient;
            _productId = productId;
            _logger = logger;
        }

        /// <summary>
        /// When userProvisioning is true, the names are treated as limitations and seats are
        /// checked. When false, they are treated as feature names and the first matching license is
        /// returned with no seat check.
        /// </summary>
        public async Task<LicenseDto> GetLicense(string userId, ICollection<string> entitlements, bool userProvisioning)
        {
            if (userProvisioning) return await GetUserProvisioningLicense(userId, entitlements).ConfigureAwait(false);
            else return await GetFeatureLicense(userId, entitlements).ConfigureAwait(false);
        }

        /// <summary>
        /// A license must hold every requested feature and every requested limitation, but only the
        /// limitation names feed the seat check.
        /// </summary>
        public async Task<LicenseDto> GetLicense(string userId, Entitlements entitlements)
        {
            List<LicenseDto> userLicenses = (await GetLicenses(userId, _productId).ConfigureAwait(false))
                .Where(l => LicenseHasFeatures(l, entitlements.Features) && LicenseHasLimitations(l, entitlements.Limitations)).ToList();

            if (userLicenses.Count == 0)
            {
                _logger.LogError("User does not have a license with all the required entitlements. UserId: {UserId}, Entitlements: {Entitlements}", userId, entitlements.ToString());
                throw new LicenseEntitlementsNotFoundException("User does not have a license with all the required entitlements");
            }

            return await GetFirstAvailableLicense(userId, userLicenses, entitlements.Limitations).ConfigureAwait(false);
        }

        public async Task<LicenseDto> GetUserProvisioningLicense(string userId, ICollection<string> entitlements)
        {
            var userLicenses = (await GetLicenses(userId, _productId).ConfigureAwait(false)).Where(l => LicenseHasLimitations(l, entitlements)).ToList();
            if (userLicenses.Count == 0)
            {
                _logger.LogError("User does not have a license with all the required entitlements. UserId: {userId}, Entitlements: {entitlements}", userId, string.Join(", ", entitlements));
                throw new LicenseEntitlementsNotFoundException("User does not have a license with all the required entitlements");
            }

            return await GetFirstAvailableLicense(userId, userLicenses, entitlements).ConfigureAwait(false);
        }

        public async Task<LicenseDto> GetFeatureLicense(string userId, ICollection<string> entitlements)
        {
            var userLicenses = (await GetLicenses(userId, _productId).ConfigureAwait(false)).Where(l => LicenseHasFeatures(l, entitlements)).ToList();
            if (userLicenses.Count == 0)
            {
                _logger.LogError("User does not have a license with all the required entitlements. UserId: {userId}, Entitlements: {entitlements}", userId, string.Join(", ", entitlements));
                throw new LicenseEntitlementsNotFoundException("User does not have a license with all the required entitlements");
            }

            // No consumption balance is consulted on this path; the first matching license in the
            // order the server returned is used.
            return userLicenses.FirstOrDefault() ?? throw new LicenseEntitlementsNotFoundException("User does not have a license with all the required entitlements.");
        }

        public Task<ICollection<LicenseDto>> GetAllLicenses(string userId)
        {
            return GetLicenses(userId, _productId);
        }

        public async Task<ICollection<LicenseDto>> GetLicenses(string userId, Guid productId)
        {
            var body = new GetLicensesByUserDto
            {
                Product_id = productId,
                User_id = userId,
                Active_licenses_only = true
            };

            _logger.LogInformation("Calling GetLicensesByUserAsync with variables {productId}, {UserId}", productId, userId);

            var response = await _slasconeClient
                .GetLicensesByUserAsync(body).ConfigureAwait(false);

            // 401/403 and 409 keep the response status in the exception, so ToExceptionResult
            // reports that same code.
            if (response.StatusCode is 401 or 403)
            {
                throw new LicensesNotFoundException(response.BuildErrorMessage("Get licenses"), response.StatusCode, response.GetSlasconeErrorId());
            }
            if (response.StatusCode == 409)
            {
                throw new LicensesNotFoundException(response.BuildErrorMessage("Get licenses"), response.StatusCode, response.GetSlasconeErrorId());
            }

            // A null or empty result, or a 404, throws with no status code, which
            // ToExceptionResult maps to 404.
            if (response.Result == null || response.StatusCode == 404 || response.Result.Count == 0)
            {
                _logger.LogError("No licenses found for user {UserId} with product {ProductId}", userId, productId);
                throw new LicensesNotFoundException("No licenses found.");
            }

            return response.Result;
        }

        public virtual async Task<LicenseDto> GetFirstAvailableLicense(string userId, ICollection<LicenseDto> userLicenses, ICollection<string> features)
        {
            // WhenAll keeps input order, so the license chosen below is the earliest in
            // userLicenses with seats, not the fastest to answer. If any single check throws, such
            // as on a failed balance call, the whole search fails with that exception.
            var checkedUserLicenses = await Task.WhenAll(userLicenses.Select(async l =>
            {
                await _seatCheckThrottle.WaitAsync().ConfigureAwait(false);
                try
                {
                    var areAvailable = await AreSeatsAvailable(l, GetLicenseLimitations(l, features), userId).ConfigureAwait(false);
                    return new { License = l, AreSeatsAvailable = areAvailable };
                }
                finally
                {
                    // The release sits in finally so that a check that throws still frees its
                    // slot; otherwise later checks would wait forever once 10 slots leaked.
                    _seatCheckThrottle.Release();
                }
            })).ConfigureAwait(false);

            var availableLicense = checkedUserLicenses.FirstOrDefault(x => x.AreSeatsAvailable)?.License;
            if (availableLicense != null) return availableLicense;

            _logger.LogError("No available licenses found for user {UserId} with product {ProductId}", userId, _productId);
            throw new AvailableLicenseNotFoundException("No available licenses found.");
        }

        public List<LicenseLimitationDto> GetFeaturesConsumedByUser(LicenseDto licenseToCheck, ICollection<LicenseLimitationDto> licenseFeatures)
        {
            // Keeps limitations on which the user already holds a transaction. Contains compares
            // against the passed limitations, which GetLicenseLimitations takes from this same
            // license's list.
            return licenseToCheck.License_limitations.Where(l => l.Current_user_transaction_id != null).Where(licenseFeatures.Contains).ToList();
        }

        public virtual async Task<bool> AreSeatsAvailable(LicenseDto licenseToCheck, ICollection<LicenseLimitationDto> licenseLimitations, string userId)
        {
            // Licenses on the "Over-usage" template count as available without calling the balance
            // endpoint.
            if (licenseToCheck.Template.Name == "Over-usage") return true;

            var licenseGuid = licenseToCheck.Id;
            var consumptionBalance = await _slasconeClient.GetConsumptionBalanceAsync(licenseGuid).ConfigureAwait(false);
            if (consumptionBalance.StatusCode != 200)
            {
                throw new LicenseInfrastructureException(consumptionBalance.BuildErrorMessage("Get consumption balance"), consumptionBalance.StatusCode, consumptionBalance.GetSlasconeErrorId());
            }
            var licenseFeatureGuids = licenseLimitations.Select(lf => lf.Limitation_id).ToList();
            var userConsumedFeatures = GetFeaturesConsumedByUser(licenseToCheck, licenseLimitations).Select(lf => lf.Limitation_id);
            // Example: requested limitations A and B, with a balance of A remaining 0 and B
            // remaining 3. This yields true if the user already holds a transaction on A, and
            // false if not. Balance entries for unrequested limitations are ignored, and no
            // requested entries at all yields true.
            return consumptionBalance.Result.Where(consumption => licenseFeatureGuids.Contains(consumption.Limitation_id)).All(consumption => userConsumedFeatures.Contains(consumption.Limitation_id) || consumption.Remaining > 0);
        }

        public bool LicenseIsActive(LicenseDto license)
        {
            return license != null && license.Is_active && !license.Is_expired;
        }

        public bool LicenseHasFeatures(LicenseDto license, ICollection<string> features)
        {
            // An empty feature list matches any license. A missing License_features list or an
            // inactive feature counts as not present.
            return features.Count == 0 || features.All(f => license.License_features?.Any(ll => ll.Feature_name == f && ll.Is_active) ?? false);
        }

        public bool LicenseHasLimitations(LicenseDto license, ICollection<string> limitations)
        {
            // A named limitation counts only when its Consumption_reset_mode is not the enum's
            // default value.
            return limitations.Count == 0 || limitations.All(l => license.License_limitations?.Any(ll => ll.Limitation_name == l && !ll.Consumption_reset_mode.Equals(default(ConsumptionResetPeriod))) ?? false);
        }

        public List<LicenseLimitationDto> GetLicenseLimitations(LicenseDto license, ICollection<string> limitations)
        {
            // For a "Pool" license type, "Concurrent_Users" is appended unless already requested,
            // so pool seat checks include concurrency. For example, ["Storage"] becomes
            // ["Storage","Concurrent_Users"]. Both branches build a new list and leave the
            // caller's collection unchanged.
            ICollection<string> effectiveLimitations = license?.License_type?.Name == "Pool" && !limitations.Contains("Concurrent_Users")
                ? new List<string>(limitations.Count + 1) { }.Concat(limitations).Concat(new[] { "Concurrent_Users" }).ToList()
                : new List<string>(limitations.Count).Concat(limitations).ToList();

            // A null license or limitation list yields an empty list. AreSeatsAvailable then finds
            // no balance entries to test, so it reports the license as available.
            return license?.License_limitations?.Where(ll => effectiveLimitations.Contains(ll.Limitation_name)).ToList() ?? new List<LicenseLimitationDto>();
        }

        public List<LicenseLimitationDto> GetLicenseLimitationsNoConcurrency(LicenseDto license, ICollection<string> limitations)
        {
            var effectiveLimitations = new List<string>(limitations);
            // List.Remove drops only the first "Concurrent_Users" entry, so a duplicate in the
            // input would survive.
            effectiveLimitations.Remove("Concurrent_Users");
            return license?.License_limitations?.Where(ll => effectiveLimitations.Contains(ll.Limitation_name)).ToList() ?? new List<LicenseLimitationDto>();
        }

        public List<LicenseFeatureDto> GetLicenseFeatures(LicenseDto license, ICollection<string> limitations)
        {
            // The parameter named limitations is matched against feature names here.
            return license?.License_features?.Where(ll => limitations.Contains(ll.Feature_name)).ToList() ?? new List<LicenseFeatureDto>();
        }

        public FeatureCheckResultDto CreateErrorResult(int statusCode, string message)
        {
            return new FeatureCheckResultDto
            {
                FeaturesExist = false,
                StatusCode = statusCode,
                Message = message
            };
        }
    }
}
