/*
 * Adds desktop offline handling and file validation on top of SlasconeServiceBase, which receives
 * all the managers and caches through the constructor. When the base class reports a network
 * error, the override first tries VerifyOfflineLicense. On status 200 it records an
 * OfflineFallback state in the license state cache and raises a status change; otherwise it logs
 * and defers to the base. The public validation methods forward to the license manager and turn
 * any exception into a status 500 result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using LicenseSystemLibrary.Core.Services;
using LicenseSystemLibrary.Core.Models;
using Slascone.Client;

namespace LicenseSystemLibrary.Desktop.Services;

public class SlasconeService : SlasconeServiceBase,
    ISlasconeService,
    Core.Services.ISlasconeService
{
    /// <summary>
    /// The same license manager that is passed to the base, kept here for the offline and file
    /// methods below.
    /// </summary>
    private readonly ILicenseManager _desktopLicenseManager;
    private readonly ILogger<SlasconeService> _serviceLogger;

    public SlasconeService(
        ILicenseManager licenseManager,
        IClientManager clientManager,
        IHeartbeatManager heartbeatManager,
        ISessionManager sessionManager,
        IConsumptionManager consumptionManager,
        ILicenseStateCache licenseStateCache,
        ILicenseMaintenanceWorker maintenanceWorker,
        ILogger<SlasconeService>? logger = null)
        : base(licenseManager, clientManager, heartbeatManager, sessionManager,
               consumptionManager, licenseStateCache, maintenanceWorker)
    {
        _desktopLicenseManager = licenseManager;
        _serviceLogger = logger ?? NullLogger<SlasconeService>.Instance;
    }

    protected override LicenseResult HandleNetworkError(string userId, Entitlements entitlements, Exception ex)
    {
        // Try offline fallback before falling through to base error handling
        try
        {
            var result = _desktopLicenseManager.VerifyOfflineLicense(entitlements);
            if (result.StatusCode == 200)
            {
                _serviceLogger.LogInformation("Offline fallback triggered for user {UserId}", userId);
                // The context carries only the user and the entitlements; the other arguments are
                // an empty string, Guid.Empty and nulls.
                var context = new LicenseContext(userId, "", Guid.Empty, null, entitlements, null);
                _licenseStateCache.Store(userId, context, LicenseStatus.OfflineFallback);
                RaiseStatusChanged(userId, LicenseStatus.OfflineFallback, "Network unavailable; using offline license");
                return new LicenseResult
                {
                    Status = LicenseStatus.OfflineFallback,
                    Message = "Offline license valid",
                    LicenseInfo = result.LicenseInfo
                };
            }
        }
        catch { }

        _serviceLogger.LogWarning("Network error for user {UserId}: {Message}", userId, ex.Message);
        return base.HandleNetworkError(userId, entitlements, ex);
    }

    /// <summary>
    /// Returns a 200 result only for non-null entitlements with a valid offline license, and null
    /// otherwise. Unlike HandleNetworkError, it touches no cache and raises no event.
    /// </summary>
    protected override ExceptionResultDto? TryOfflineFallback(Entitlements? entitlements)
    {
        if (entitlements == null) return null;
        try
        {
            var result = _desktopLicenseManager.VerifyOfflineLicense(entitlements);
            if (result.StatusCode == 200)
            {
                return new ExceptionResultDto
                {
                    StatusCode = 200,
                    LicenseInfo = result.LicenseInfo,
                    Message = "Offline license valid"
                };
            }
        }
        catch { }
        return null;
    }

    public LicenseValidationResultDto ValidateLicenseFile()
    {
        try
        {
            return _desktopLicenseManager.ValidateLicenseFile();
        }
        catch (Exception error)
        {
            // An exception becomes a 500 result that carries its message in both Message and
            // Error.
            return new LicenseValidationResultDto
            {
                StatusCode = 500,
                Message = error.Message,
                Error = new LicenseError { Message = error.Message }
            };
        }
    }

    public LicenseValidationResultDto ValidateActivationFile(LicenseInfoDto? activationFilePath)
    {
        try
        {
            // EnsureClientId supplies the device hash that the activation file is checked against.
            var deviceHash = _clientManager.EnsureClientId();
            return _desktopLicenseManager.ValidateActivationFile(activationFilePath, deviceHash);
        }
        catch (Exception error)
        {
            return new LicenseValidationResultDto
            {
                StatusCode = 500,
                Message = error.Message,
                Error = new LicenseError { Message = error.Message }
            };
        }
    }

    public Uri? GetActivationFileRequestUrl(LicenseInfoDto? licenseInfo)
    {
        // This method has no try/catch, so exceptions from EnsureClientId or from building the URL
        // reach the caller.
        var deviceHash = _clientManager.EnsureClientId();
        return _desktopLicenseManager.BuildActivationFileRequestUrl(licenseInfo, deviceHash);
    }

    public LicenseValidationResultDto VerifyOfflineLicense()
    {
        try
        {
            // Passes null entitlements, whereas the network-error fallback passes the caller's
            // entitlements.
            return _desktopLicenseManager.VerifyOfflineLicense(null);
        }
        catch (Exception error)
        {
            return new LicenseValidationResultDto
            {
                StatusCode = 500,
                Message = error.Message,
                Error = new LicenseError { Message = error.Message }
            };
        }
    }

    /// <summary>
    /// An explicit interface implementation that forwards to the base CheckLicense.
    /// </summary>
    Task<Core.Models.LicenseCheckResultDto> ISlasconeService.CheckLicense(
        string userId, ICollection<string>? limitations)
    {
        return base.CheckLicense(userId, limitations);
    }
}
