using LicenseSystemLibrary.Core.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Core.Services;

/// <summary>
/// Public entry point: acquires and checks licenses, consumes and rolls back limitations, and runs
/// background maintenance.
/// </summary>
public interface ISlasconeService
{
    /// <summary>
    /// Acquires a license for a user.
    /// </summary>
    /// <param name="userId">User identifier already resolved by the calling application.</param>
    Task<LicenseResult> AcquireLicenseAsync(
        string userId,
        ICollection<string> features,
        ICollection<string> limitations,
        string? clientId = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Starts the background maintenance loop for a user.
    /// </summary>
    Task StartMaintenanceAsync(
        string userId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Stops the background maintenance loop for the user.
    /// </summary>
    Task StopMaintenanceAsync(
        string userId,
        CancellationToken cancellationToken = default);

    /// <summary>Current cached status for the user.</summary>
    LicenseStatus GetCurrentStatus(string userId);

    /// <summary>Raised whenever the cached status for a user changes.</summary>
    event EventHandler<LicenseStatusChangedEventArgs>? StatusChanged;

    /// <summary>
    /// Checks whether a user's license exists and carries all required features and limitations.
    /// </summary>
    /// <param name="userId">User identifier already resolved by the calling application.</param>
    Task<LicenseCheckResultDto> CheckLicense(
        string userId,
        ICollection<string> features,
        ICollection<string> limitations,
        string? clientId = null);

    /// <summary>
    /// Checks whether a user's license exists and carries all required features and limitations.
    /// </summary>
    /// <param name="userId">User identifier already resolved by the calling application.</param>
    Task<LicenseCheckResultDto> CheckLicense(
        string userId,
        Entitlements entitlements,
        string? clientId = null);
    /// <summary>
    /// amount is how much of the named limitation to consume; a null result is possible.
    /// </summary>
    Task<ConsumptionResultDto?> ConsumeLicenseLimitation(
        string userId,
        string limitation,
        int amount,
        string? clientId = null);

    /// <summary>
    /// Rolls back a consumption-heartbeat.
    /// </summary>
    Task<RollbackResultDto?> RollbackConsumptionHeartbeat(Guid limitationId, Guid? transactionId);

    /// <summary>
    /// Rolls back the consumption-heartbeats of a user.
    /// </summary>
    Task<RollbackConsumptionHeartbeatsByUserResultDto?> RollbackConsumptionHeartbeatsByUser(string userId);

    /// <summary>
    /// Rolls back only consumptions recorded under the given edition name for the user.
    /// </summary>
    Task<RollbackConsumptionHeartbeatsByUserResultDto?> RollbackConsumptionHeartbeatsByUserAndEdition(
        string userId,
        string edition);
}
