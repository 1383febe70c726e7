/*
 * Mirrors individual licensing API calls. Each returns an ApiResponse carrying a status code, a
 * message and an optional error, which callers must inspect.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slascone.Client;

namespace LicenseSystemLibrary.Core.Services;

public interface ISlasconeClientWrapper
{
    Task<ApiResponse<LicenseInfoDto>> ActivateLicenseAsync(ActivateClientDto activateClientDto);
    /// <summary>
    /// A consumption heartbeat returns a collection of consumption records rather than a single
    /// one.
    /// </summary>
    Task<ApiResponse<ICollection<ConsumptionDto>>> AddConsumptionHeartbeatAsync(FullConsumptionHeartbeatDto consumptionHeartbeat);
    /// <summary>
    /// Only the usage-heartbeat and rollback calls accept a cancellation token.
    /// </summary>
    Task<ApiResponse<string>> AddUsageHeartbeatByNameAsync(FullUsageHeartbeatByNameDto usageHeartbeat, CancellationToken token);
    Task<ApiResponse<ICollection<LicenseDto>>> GetLicensesByUserAsync(GetLicensesByUserDto userLicensesRequestData);
    Task<ApiResponse<ConsumptionDto>> RollbackConsumptionHeartbeatAsync(ConsumptionTransactionDto rollbackConsumptionHeartbeat, CancellationToken token);
    /// <summary>
    /// Balance and assignment queries take only a license id.
    /// </summary>
    Task<ApiResponse<ICollection<ConsumptionBalanceDto>>> GetConsumptionBalanceAsync(Guid licenseId);
    Task<ApiResponse<LicenseInfoDto>> AddHeartbeatAsync(AddHeartbeatDto heartbeat);
    /// <summary>
    /// Opening and closing a session share the same request type.
    /// </summary>
    Task<ApiResponse<SessionStatusDto>> OpenSessionAsync(SessionRequestDto openSessionDto);
    Task<ApiResponse<string>> CloseSessionAsync(SessionRequestDto closeSessionDto);
    Task<ApiResponse<ICollection<DeviceLicenseAssignmentDto>>> GetLicenseAssignmentsAsync(Guid licenseId);
}
