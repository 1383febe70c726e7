using System;
using System.Threading.Tasks;
using LicenseSystemLibrary.Core;
using LicenseSystemLibrary.Core.Models;
using Microsoft.Extensions.Logging;
using Slascone.Client;

namespace LicenseSystemLibrary.Desktop.Services;

public sealed partial class LicenseMaintenanceWorker
{
    /// <summary>
    /// One heartbeat tick: sends the licence heartbeat with the loop's activation token and hands a
    /// success on to <see cref="ApplyHeartbeatSuccessAsync"/>. A refused token (the client was
    /// activated again elsewhere) gets one heartbeat without a token, which the server answers with
    /// the current one. A heartbeat that stays refused marks the licence Invalid; other failures
    /// reach the timer callback's error handling.
    /// </summary>
    private async Task DoHeartbeatAsync(string key)
    {
        if (!_workers.TryGetValue(key, out var entry))
            return;

        var userId = key.Split('\u001F')[0];
        var context = entry.Context;
        try
        {
            LicenseInfoDto licenseInfo;
            var afterStaleTokenRecovery = false;
            try
            {
                licenseInfo = await _heartbeatManager
                    .AddHeartbeat(userId, context.ClientId, context.TokenKey)
                    .ConfigureAwait(false);
            }
            catch (LicenseNotActiveException ex) when (context.TokenKey != Guid.Empty)
            {
                _logger.LogWarning(ex,
                    "Heartbeat refused for user {UserId} license {LicenseId}; retrying without the activation token",
                    userId, context.License?.Id);
                licenseInfo = await _heartbeatManager
                    .AddHeartbeat(userId, context.ClientId, Guid.Empty)
                    .ConfigureAwait(false);
                afterStaleTokenRecovery = true;
            }

            await ApplyHeartbeatSuccessAsync(key, userId, context, licenseInfo, afterStaleTokenRecovery).ConfigureAwait(false);
        }
        catch (LicenseNotActiveException ex)
        {
            _logger.LogWarning(ex,
                "Heartbeat refused for user {UserId} license {LicenseId}",
                userId, context.License?.Id);
            _cache.Store(userId, context, LicenseStatus.Invalid);
            RaiseStatusChanged(userId, LicenseStatus.Invalid, ex.Message);
        }
    }
}
