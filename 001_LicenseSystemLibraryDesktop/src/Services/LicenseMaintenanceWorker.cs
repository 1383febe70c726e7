using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LicenseSystemLibrary.Core;
using LicenseSystemLibrary.Core.Infrastructure;
using LicenseSystemLibrary.Core.Models;
using LicenseSystemLibrary.Core.Services;
using LicenseSystemLibrary.Desktop.Concurrency;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Slascone.Client;

namespace LicenseSystemLibrary.Desktop.Services;

/// <summary>
/// Owns the heartbeat timer and session-renewal timer for every active license.
/// Updates the shared <see cref="ILicenseStateCache"/> on each tick so the cached-read
/// fallback always reflects the latest known state.
///
/// Each worker is keyed by user and license, so multiple licenses per user can run side-by-side.
/// Stop/IsRunning helpers accept either form: <c>Stop(userId)</c> drains every workspace owned
/// by that user, <c>Stop(userId, licenseId)</c> targets exactly one.
/// </summary>
public sealed partial class LicenseMaintenanceWorker : ILicenseMaintenanceWorker
{
    // Key format (via WorkerKey/UserPrefix): "{userId}\u001F{licenseId}" — userId and licenseId are
    // separated by the ASCII unit separator (U+001F), parsed with key.Split('\u001F').
    private readonly ConcurrentDictionary<string, (LicenseContext Context, UserState State)> _workers = new();
    private readonly IHeartbeatManager _heartbeatManager;
    private readonly ISessionManager _sessionManager;
    private readonly ILicenseStateCache _cache;
    private readonly SlasconeSettings _settings;
    private readonly ILogger<LicenseMaintenanceWorker> _logger;

    public event Action<string, LicenseStatus, string> StatusChanged = delegate { };

    public LicenseMaintenanceWorker(
        IHeartbeatManager heartbeatManager,
        ISessionManager sessionManager,
        ILicenseStateCache cache,
        SlasconeSettings settings,
        ILogger<LicenseMaintenanceWorker>? logger = null)
    {
        _heartbeatManager = heartbeatManager;
        _sessionManager = sessionManager;
        _cache = cache;
        _settings = settings;
        _logger = logger ?? NullLogger<LicenseMaintenanceWorker>.Instance;
    }

    private static string WorkerKey(string userId, Guid licenseId) => $"{userId}\u001F{licenseId}";
    private static string WorkerKey(LicenseContext ctx) => WorkerKey(ctx.UserId, ctx.License?.Id ?? Guid.Empty);
    private static string UserPrefix(string userId) => userId + "\u001F";

    public void Start(LicenseContext context)
    {
        var key = WorkerKey(context);
        // Any earlier loop for the same key is disposed, and its session cleared, before the new
        // timers exist. This keeps two timer pairs from ever running for one key.
        StopByKey(key);

        var baseMilliseconds = TimeSpan.FromMinutes(_settings.CacheDurationHeartbeatMinutes).TotalMilliseconds;
        // The jitter spreads heartbeats so that many clients started together do not hit the
        // server in step. If NextDouble returns a value in [0,1), the factor falls in [-0.15,
        // +0.15). For example, 10 minutes is 600000 ms, the jitter falls in about ±90000 ms, and
        // the interval lands between 8.5 and 11.5 minutes.
        var jitter = (RandomHelper.NextDouble() * 0.3 - 0.15) * baseMilliseconds;
        var heartbeatInterval = TimeSpan.FromMilliseconds(baseMilliseconds + jitter);
        var sessionInterval = TimeSpan.FromMinutes(_settings.SessionRefreshMinutes);

        // Capture the newly-created UserState in a local so timer callbacks can identify
        // their owning state and reject stale invocations during a Stop→Start race.
        UserState? state = null;
        // The timers start running inside this constructor, before _workers[key] is set. An early
        // tick then finds no entry, or a different state, and returns without doing anything. The
        // captured local lets each tick recognise only its own UserState.
        state = new UserState(
            _ => OnHeartbeatTick(key, state!),
            _ => OnSessionTick(key, state!),
            heartbeatInterval,
            sessionInterval);
        _workers[key] = (context, state);

        _logger.LogInformation(
            "Maintenance started for user {UserId} license {LicenseId} (heartbeat {HeartbeatInterval:g}, session {SessionInterval:g})",
            context.UserId, context.License?.Id, heartbeatInterval, sessionInterval);
    }

    public void UpdateContext(LicenseContext context)
    {
        var key = WorkerKey(context);
        // When no entry exists, the add factory throws and nothing is inserted. UpdateContext
        // never starts a loop.
        _workers.AddOrUpdate(
            key,
            // No existing loop. Refusing to invent one lets the caller see the bug.
            _ => throw new InvalidOperationException(
                $"No maintenance loop running for user {context.UserId} license {context.License?.Id}."),
            (_, entry) =>
            {
                // If the caller's snapshot has no sessions, preserve the loop's sessions rather
                // than overwriting them with null.
                var effective = context.ActiveSessions is null && entry.Context.ActiveSessions is not null
                    ? context with { ActiveSessions = entry.Context.ActiveSessions }
                    : context;
                // The existing UserState is kept, so the running timers and the drain gate
                // continue untouched.
                return (effective, entry.State);
            });

        _logger.LogDebug(
            "Maintenance context updated for user {UserId} license {LicenseId}",
            context.UserId, context.License?.Id);
    }

    /// <summary>
    /// Stops every maintenance loop owned by <paramref name="userId"/>, regardless of license.
    /// Multi-license callers who want to stop a single license should use
    /// <see cref="Stop(string, Guid)"/> instead.
    /// </summary>
    public void Stop(string userId)
    {
        var prefix = UserPrefix(userId);
        // The keys are copied to a list first because StopByKey removes entries while the loop
        // runs. This fixes the set of keys stopped to those present at the call.
        foreach (var key in _workers.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal)).ToList())
            StopByKey(key);
    }

    /// <summary>
    /// Async variant of <see cref="Stop(string)"/> that also waits for in-flight timer
    /// callbacks to drain before clearing the sessions.
    /// </summary>
    public async Task StopAsync(string userId)
    {
        var prefix = UserPrefix(userId);
        var keys = _workers.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal)).ToList();
        // Each license drains in parallel, so the total wait is bounded by the slowest key (at
        // most about 30 seconds), not the sum of all keys.
        await Task.WhenAll(keys.Select(StopAsyncByKey)).ConfigureAwait(false);
    }

    public bool IsRunning(string userId)
    {
        var prefix = UserPrefix(userId);
        foreach (var key in _workers.Keys)
            if (key.StartsWith(prefix, StringComparison.Ordinal))
                return true;
        return false;
    }

    public bool IsRunning(string userId, Guid licenseId)
        => _workers.ContainsKey(WorkerKey(userId, licenseId));

    public void Stop(string userId, Guid licenseId) => StopByKey(WorkerKey(userId, licenseId));

    public Task StopAsync(string userId, Guid licenseId) => StopAsyncByKey(WorkerKey(userId, licenseId));

    /// <summary>
    /// This is async void because it is a TimerCallback. Errors are caught here, and
    /// HandleCallbackError records them, since nothing else observes them.
    /// </summary>
    private async void OnHeartbeatTick(string key, UserState expectedState)
    {
        if (!_workers.TryGetValue(key, out var entry)) return;
        // A callback from disposed timers can still run once after Stop→Start has replaced the
        // entry under the same key. The reference check drops it.
        if (!ReferenceEquals(entry.State, expectedState)) return; // stale callback from a pre-restart timer
        // Once draining has begun, new callbacks are refused, so StopAsync waits only on callbacks
        // already in flight.
        if (!entry.State.DrainGate.TryBeginCallback()) return;

        try
        {
            await DoHeartbeatAsync(key).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            HandleCallbackError(key, ex);
        }
        finally
        {
            // Runs even when the tick throws, so the drain count always returns to zero and
            // DrainAsync can finish.
            entry.State.DrainGate.EndCallback();
        }
    }

    private async void OnSessionTick(string key, UserState expectedState)
    {
        if (!_workers.TryGetValue(key, out var entry)) return;
        if (!ReferenceEquals(entry.State, expectedState)) return;
        if (!entry.State.DrainGate.TryBeginCallback()) return;

        try
        {
            await DoSessionAsync(key).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            HandleCallbackError(key, ex);
        }
        finally
        {
            entry.State.DrainGate.EndCallback();
        }
    }

    private void HandleCallbackError(string key, Exception ex)
    {
        if (_workers.TryGetValue(key, out var entry))
        {
            // The user id is everything before the first U+001F. A user id that itself contains
            // that character would split wrongly here and in the prefix matching.
            var userId = key.Split('\u001F')[0];
            _cache.Store(userId, entry.Context, LicenseStatus.Error);
            RaiseStatusChanged(userId, LicenseStatus.Error, ex.Message);
        }
    }

    /// <summary>Test helper: run a single heartbeat tick synchronously (no timer). Awaited by tests.</summary>
    internal Task SimulateHeartbeatTick(string userId)
    {
        var prefix = UserPrefix(userId);
        var key = _workers.Keys.FirstOrDefault(k => k.StartsWith(prefix, StringComparison.Ordinal));
        return key is null ? Task.CompletedTask : DoHeartbeatAsync(key);
    }

    /// <summary>Test helper: run a single session-renewal tick synchronously (no timer). Awaited by tests.</summary>
    internal Task SimulateSessionTick(string userId)
    {
        var prefix = UserPrefix(userId);
        var key = _workers.Keys.FirstOrDefault(k => k.StartsWith(prefix, StringComparison.Ordinal));
        return key is null ? Task.CompletedTask : DoSessionAsync(key);
    }

    /// <summary>Test helper: expose the drain gate so tests can verify/assert drain semantics directly.</summary>
    internal AsyncVoidDrainGate? GetDrainGate(string userId)
    {
        var prefix = UserPrefix(userId);
        var key = _workers.Keys.FirstOrDefault(k => k.StartsWith(prefix, StringComparison.Ordinal));
        return key is not null && _workers.TryGetValue(key, out var entry) ? entry.State.DrainGate : null;
    }

    /// <summary>Test helper: expose the last context supplied to <c>Start</c> / <c>UpdateContext</c> for that user.</summary>
    internal LicenseContext? GetContext(string userId)
    {
        var prefix = UserPrefix(userId);
        var key = _workers.Keys.FirstOrDefault(k => k.StartsWith(prefix, StringComparison.Ordinal));
        return key is not null && _workers.TryGetValue(key, out var entry) ? entry.Context : null;
    }

    private async Task ApplyHeartbeatSuccessAsync(
        string key, string userId, LicenseContext context,
        LicenseInfoDto licenseInfo, bool afterStaleTokenRecovery)
    {
        if (!licenseInfo.Is_license_valid)
        {
            if (afterStaleTokenRecovery)
            {
                _logger.LogWarning(
                    "License is no longer valid for user {UserId} after token recovery",
                    userId);
            }
            else
            {
                _logger.LogWarning(
                    "License is no longer valid for user {UserId} (expired: {Expired})",
                    userId, licenseInfo.Is_license_expired);
            }

            _cache.Store(userId, context, LicenseStatus.Invalid);
            RaiseStatusChanged(userId, LicenseStatus.Invalid, "License is no longer valid");
            return;
        }

        // Build up a new context for UpdateContext instead of mutating the shared one.
        var effectiveContext = context;

        // Sync activation token from server response on every successful heartbeat.
        if (licenseInfo.Token_key is Guid newKey && newKey != context.TokenKey)
        {
            effectiveContext = context with { TokenKey = newKey };
            if (afterStaleTokenRecovery)
            {
                _logger.LogInformation(
                    "Activation token refreshed for user {UserId} license {LicenseId}",
                    userId, context.License?.Id);
            }
            else
            {
                _logger.LogDebug(
                    "Token key refreshed for user {UserId} license {LicenseId}",
                    userId, context.License?.Id);
            }
        }

        // Sync session data from heartbeat response.
        var freshSessions = licenseInfo.License_users;
        if (freshSessions is not null && freshSessions.Count > 0)
        {
            // An empty or null session list from the server never replaces the sessions the loop
            // already holds.
            effectiveContext = effectiveContext with { ActiveSessions = licenseInfo.License_users };
        }

        // Record equality compares by value. The worker entry is rewritten only when the token or
        // the sessions actually changed.
        if (effectiveContext != context)
            TryUpdateWorkerContext(key, effectiveContext);

        // Status is cached per user, not per license. An Error raised by one license's loop is
        // cleared by a successful heartbeat of any license of that user.
        var currentStatus = _cache.GetStatus(userId);
        if (currentStatus == LicenseStatus.Error)
        {
            // Valid is stored and announced only on recovery from Error, so routine heartbeats
            // raise no event.
            _cache.Store(userId, effectiveContext, LicenseStatus.Valid);
            RaiseStatusChanged(userId, LicenseStatus.Valid, "License heartbeat restored");
            _logger.LogInformation(
                "Heartbeat restored for user {UserId} license {LicenseId}",
                userId, context.License?.Id);
        }
        else if (afterStaleTokenRecovery)
        {
            // After token recovery, Valid is stored silently so the cache holds the refreshed
            // token.
            _cache.Store(userId, effectiveContext, LicenseStatus.Valid);
            _logger.LogDebug(
                "Heartbeat succeeded after stale-token recovery for user {UserId} license {LicenseId}",
                userId, context.License?.Id);
        }
        else
        {
            _logger.LogDebug(
                "Heartbeat succeeded for user {UserId} license {LicenseId}",
                userId, context.License?.Id);
        }

        // The required limitations come from the original context, while the client id and token
        // come from the updated one. A token refreshed in this very heartbeat is therefore the one
        // the consumption is sent with.
        await TryCreateConsumptionAsync(userId, licenseInfo, context, effectiveContext).ConfigureAwait(false);
    }

    private async Task DoSessionAsync(string key)
    {
        if (!_workers.TryGetValue(key, out var entry))
            return;

        // Use the composite key's userId for worker operations.
        var userId = key.Split('\u001F')[0];
        var context = entry.Context;
        var license = context.License;
        if (license is null)
            return;

        // Refresh session state from the latest provider-supplied ActiveSessions before ManageSessions runs.
        if (entry.Context.ActiveSessions is { } freshSessions)
            license.License_users = freshSessions;

        try
        {
            var status = await _sessionManager
                .SetSession(license, context.ClientId, userId, context.TokenKey)
                .ConfigureAwait(false);

            if (status is null)
            {
                _logger.LogWarning(
                    "Session renewal returned null for user {UserId} license {LicenseId} — stopping maintenance",
                    userId, license.Id);
                _cache.Store(userId, context, LicenseStatus.SessionLost);
                RaiseStatusChanged(userId, LicenseStatus.SessionLost, "Session renewal failed");
                // Stopping from inside the callback uses the synchronous path. Awaiting the drain
                // here would wait on this very callback.
                StopByKey(key);
                return;
            }

            _logger.LogDebug("Session refreshed for user {UserId} license {LicenseId}", userId, license.Id);
        }
        catch (AllowedSessionsReachedException ex)
        {
            _logger.LogWarning(ex,
                "Session lost for user {UserId} license {LicenseId} (max sessions reached)",
                userId, license.Id);
            _cache.Store(userId, context, LicenseStatus.SessionLost);
            RaiseStatusChanged(userId, LicenseStatus.SessionLost, ex.Message);
            StopByKey(key);
            return;
        }
        catch (Exception ex) when (LicenseExceptionHandler.IsTransient(ex))
        {
            // A transient failure keeps the loop alive; the next tick retries SetSession.
            _logger.LogWarning(ex,
                "Transient session refresh failure for user {UserId} license {LicenseId}",
                userId, license.Id);
            _cache.Store(userId, context, LicenseStatus.Error);
            RaiseStatusChanged(userId, LicenseStatus.Error, ex.Message);
            return;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex,
                "Unexpected session refresh failure for user {UserId} license {LicenseId}",
                userId, license.Id);
            _cache.Store(userId, context, LicenseStatus.Error);
            RaiseStatusChanged(userId, LicenseStatus.Error, ex.Message);
            return;
        }
    }

    private void RaiseStatusChanged(string userId, LicenseStatus status, string message)
    {
        // Isolate subscriber exceptions from the timer thread.
        try
        {
            // The event starts with an empty delegate, so the invoke never finds it null, even
            // with no subscribers.
            StatusChanged?.Invoke(userId, status, message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "StatusChanged subscriber threw for user {UserId}", userId);
        }
    }

    private void TryUpdateWorkerContext(string key, LicenseContext newContext)
    {
        if (_workers.TryGetValue(key, out var current))
            _workers.TryUpdate(key, (newContext, current.State), current);
    }

    private async Task<bool> TryCreateConsumptionAsync(
        string userId, LicenseInfoDto licenseInfo,
        LicenseContext context, LicenseContext effectiveContext)
    {
        var requiredLimitations = context.Entitlements.Limitations;
        // With no required limitations, no consumption is sent, and this counts as success.
        if (!requiredLimitations.Any())
            return true;

        // Names are matched exactly. A null Limitations list in the response resolves every name
        // to null.
        var resolved = requiredLimitations
            .Select(name => licenseInfo.Limitations?.FirstOrDefault(l => l.Name == name))
            .ToList();

        // If even one required limitation is missing, the license is marked Invalid and nothing is
        // consumed. There is no partial consumption.
        if (resolved.Any(l => l is null))
        {
            _logger.LogWarning(
                "License no longer covers required limitations for user {UserId} license {LicenseId}",
                userId, context.License?.Id);
            _cache.Store(userId, context, LicenseStatus.Invalid);
            RaiseStatusChanged(userId, LicenseStatus.Invalid, "License no longer covers required limitations");
            return false;
        }

        var limitations = resolved
            .Select(l => ToLicenseLimitationDto(l!))
            .ToList();

        await _heartbeatManager.CreateConsumption(
                userId, limitations, effectiveContext.ClientId, effectiveContext.TokenKey)
            .ConfigureAwait(false);

        return true;
    }

    private static LicenseLimitationDto ToLicenseLimitationDto(ProvisioningLimitationDto p) => new()
    {
        Limitation_id = p.Id,
        Limitation_name = p.Name
    };

    private void StopByKey(string key)
    {
        if (!_workers.TryRemove(key, out var entry))
            return;

        var parts = key.Split('\u001F');
        var userId = parts[0];

        // Disposing the timers stops future ticks, but a callback already running can still finish
        // after this. The synchronous path does not wait for it.
        entry.State.Dispose();

        // Per-license session clear: peer workspaces for the same user keep their
        // own session. Falls back to full-user clear only when the key is malformed.
        if (parts.Length > 1 && Guid.TryParse(parts[1], out var licenseId))
            _sessionManager.ClearSession(userId, licenseId);
        else
        {
            _logger.LogWarning("Worker key '{Key}' has unexpected format — falling back to full-user session clear", key);
            _sessionManager.ClearSession(userId);
        }

        _logger.LogInformation("Maintenance stopped for key {Key}", key);
    }

    private async Task StopAsyncByKey(string key)
    {
        if (!_workers.TryRemove(key, out var entry))
            return;

        var parts = key.Split('\u001F');
        var userId = parts[0];

        // The timers are disposed before the drain starts, so no new tick can begin while
        // draining.
        entry.State.Dispose();

        // Await drain for up to 30 seconds so an in-flight callback cannot touch the cache
        // after the session has been cleared. On drain timeout we log and continue.
        var drainTask = entry.State.DrainGate.DrainAsync();
        // On timeout, the session is still cleared, even though a late callback may yet write to
        // the cache afterwards.
        var first = await Task.WhenAny(drainTask, Task.Delay(TimeSpan.FromSeconds(30))).ConfigureAwait(false);
        if (!ReferenceEquals(first, drainTask))
        {
            _logger.LogWarning("Timed out waiting for maintenance callbacks to drain for key {Key}", key);
        }

        if (parts.Length > 1 && Guid.TryParse(parts[1], out var licenseId))
            _sessionManager.ClearSession(userId, licenseId);
        else
        {
            _logger.LogWarning("Worker key '{Key}' has unexpected format — falling back to full-user session clear", key);
            _sessionManager.ClearSession(userId);
        }

        _logger.LogInformation("Maintenance stopped for key {Key}", key);
    }

    private sealed class UserState : IDisposable
    {
        public Timer HeartbeatTimer { get; }
        public Timer SessionTimer { get; }
        public AsyncVoidDrainGate DrainGate { get; } = new();

        public UserState(
            TimerCallback heartbeatCb, TimerCallback sessionCb,
            TimeSpan heartbeatInterval, TimeSpan sessionInterval)
        {
            // The due time equals the period, so the first heartbeat fires one interval after
            // Start, not immediately.
            HeartbeatTimer = new Timer(heartbeatCb, null, heartbeatInterval, heartbeatInterval);
            SessionTimer = new Timer(sessionCb, null, sessionInterval, sessionInterval);
        }

        public void Dispose()
        {
            HeartbeatTimer.Dispose();
            SessionTimer.Dispose();
        }
    }
}
