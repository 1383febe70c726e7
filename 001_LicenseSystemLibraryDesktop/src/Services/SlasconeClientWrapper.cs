/*
 * Adapts an ISlasconeClientV2 to the application's wrapper interfaces, so callers never reach the
 * client's DataGathering, License and Provisioning groups directly. Every method that calls the
 * API hands the call and the logger to ResilienceHelper.ExecuteWithRetryAsync and returns the
 * ApiResponse it produces, so the retry behavior lives entirely in that helper. The file, release
 * and offline-license methods at the end call the client directly, without the helper.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using LicenseSystemLibrary.Core.Services;
using Slascone.Client;
using Slascone.Client.Interfaces;
using Slascone.Client.Xml;

namespace LicenseSystemLibrary.Desktop.Services
{
    /// <summary>
    /// Implements two distinct interfaces named ISlasconeClientWrapper, the unqualified one and the
    /// one in Core.Services, so one instance can serve both.
    /// </summary>
    public class SlasconeClientWrapper : ISlasconeClientWrapper, Core.Services.ISlasconeClientWrapper
    {
        private readonly ISlasconeClientV2 _client;
        private readonly ILogger<SlasconeClientWrapper> _logger;

        public SlasconeClientWrapper(
            ISlasconeClientV2 client,
            ILogger<SlasconeClientWrapper>? logger = null)
        {
            _client = client;
            // A missing logger becomes NullLogger, so the logging calls need no null checks.
            _logger = logger ?? NullLogger<SlasconeClientWrapper>.Instance;
        }

        public async Task<ApiResponse<ICollection<ConsumptionDto>>> AddConsumptionHeartbeatAsync(
            FullConsumptionHeartbeatDto consumptionHeartbeat)
        {
            // Operations without a CancellationToken use the helper overload that takes only the
            // delegate and the logger.
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async () => await _client.DataGathering.AddConsumptionHeartbeatAsync(consumptionHeartbeat).ConfigureAwait(false),
                _logger);
        }

        public async Task<ApiResponse<string>> AddUsageHeartbeatByNameAsync(
            FullUsageHeartbeatByNameDto usageHeartbeat, CancellationToken token)
        {
            // The caller's token goes to the helper, and the helper passes its own innerToken into
            // each attempt of the client call.
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async (innerToken) => await _client.DataGathering.AddUsageHeartbeatByNameAsync(usageHeartbeat, innerToken).ConfigureAwait(false),
                token, _logger);
        }

        public async Task<ApiResponse<ConsumptionDto>> RollbackConsumptionHeartbeatAsync(
            ConsumptionTransactionDto rollbackConsumptionHeartbeat, CancellationToken token)
        {
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async (innerToken) => await _client.DataGathering.RollbackConsumptionHeartbeatAsync(rollbackConsumptionHeartbeat, innerToken).ConfigureAwait(false),
                token, _logger);
        }

        public async Task<ApiResponse<ICollection<DeviceLicenseAssignmentDto>>> GetLicenseAssignmentsAsync(Guid licenseId)
        {
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async () => await _client.License.GetLicenseAssignmentsAsync(licenseId).ConfigureAwait(false),
                _logger);
        }

        public async Task<ApiResponse<ICollection<ConsumptionBalanceDto>>> GetConsumptionBalanceAsync(Guid licenseId)
        {
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async () => await _client.License.GetConsumptionBalanceAsync(licenseId).ConfigureAwait(false),
                _logger);
        }

        public async Task<ApiResponse<LicenseInfoDto>> ActivateLicenseAsync(ActivateClientDto activateClientDto)
        {
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async () => await _client.Provisioning.ActivateLicenseAsync(activateClientDto).ConfigureAwait(false),
                _logger);
        }

        public async Task<ApiResponse<ICollection<LicenseDto>>> GetLicensesByUserAsync(GetLicensesByUserDto userLicensesRequestData)
        {
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async () => await _client.Provisioning.GetLicensesByUserAsync(userLicensesRequestData).ConfigureAwait(false),
                _logger);
        }

        public async Task<ApiResponse<LicenseInfoDto>> AddHeartbeatAsync(AddHeartbeatDto heartbeat)
        {
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async () => await _client.Provisioning.AddHeartbeatAsync(heartbeat).ConfigureAwait(false),
                _logger);
        }

        /// <summary>
        /// SessionManager.OpenSessionAsync turns the returned response into a status or an
        /// exception according to its status code and error id.
        /// </summary>
        public async Task<ApiResponse<SessionStatusDto>> OpenSessionAsync(SessionRequestDto openSessionDto)
        {
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async () => await _client.Provisioning.OpenSessionAsync(openSessionDto).ConfigureAwait(false),
                _logger);
        }

        /// <summary>
        /// SessionManager.CloseSessionAsync awaits this and does not look at the returned response.
        /// </summary>
        public async Task<ApiResponse<string>> CloseSessionAsync(SessionRequestDto closeSessionDto)
        {
            return await ResilienceHelper.ExecuteWithRetryAsync(
                async () => await _client.Provisioning.CloseSessionAsync(closeSessionDto).ConfigureAwait(false),
                _logger);
        }

        /// <summary>
        /// These calls are not wrapped in the retry helper, so any exception from the client
        /// reaches the caller directly.
        /// </summary>
        public bool IsFileSignatureValid(string path)
        {
            return _client.IsFileSignatureValid(path);
        }

        public LicenseInfoDto ReadLicenseFile(string path)
        {
            return _client.ReadLicenseFile(path);
        }

        public bool IsReleaseCompliant(LicenseInfoDto license, string version)
        {
            return _client.IsReleaseCompliant(license, version);
        }

        public ActivationDto ReadActivationFile(string path)
        {
            return _client.ReadActivationFile(path);
        }

        /// <summary>
        /// Returns null whenever the client does, so callers must handle a missing offline license.
        /// </summary>
        public ApiResponse<LicenseInfoDto>? GetOfflineLicense()
        {
            return _client.GetOfflineLicense();
        }
    }
}
