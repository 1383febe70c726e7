using System;
using System.Threading.Tasks;
using LicenseSystemLibrary.Core.Models;

namespace LicenseSystemLibrary.Core.Services;

/// <summary>
/// Background loop per user, and optionally per license id, that keeps license state current.
/// </summary>
public interface ILicenseMaintenanceWorker
{
    /// <summary>
    /// Raised when the background worker observed a status transition. Parameters are
    /// (userId, newStatus, reason).
    /// </summary>
    event Action<string, LicenseStatus, string?>? StatusChanged;

    /// <summary>
    /// Starts the background maintenance loop for a user.
    /// </summary>
    void Start(LicenseContext context);

    /// <summary>
    /// Updates the state of the running loop (e.g. after a license refresh / re-acquisition).
    /// </summary>
    void UpdateContext(LicenseContext context);

    /// <summary>
    /// Stops the running maintenance loop for a user.
    /// </summary>
    void Stop(string userId);

    /// <summary>
    /// Stops the running maintenance loop for a user asynchronously.
    /// </summary>
    Task StopAsync(string userId);

    /// <summary>
    /// Returns true if a maintenance loop is currently running for the given user.
    /// </summary>
    bool IsRunning(string userId);

    /// <summary>True if a maintenance loop is running for the given license.</summary>
    bool IsRunning(string userId, Guid licenseId);

    /// <summary>Stops the loop(s) owned by a given license id.</summary>
    void Stop(string userId, Guid licenseId);

    /// <summary>Async variant of the license-scoped stop.</summary>
    Task StopAsync(string userId, Guid licenseId);
}
