/*
 * Drives every licensing call through the same chain: GetLicense finds the license, then
 * EnsureClientId and EnsureClientIsActivated give the client id and token key, and each public
 * method goes its own way from there. AcquireLicenseAsync and CheckLicense share ConsumeAsync,
 * which takes the concurrent seat, consumes the limitations and records them in the consumption
 * manager, where the rollback methods find them later. Status announcements pass through
 * RaiseStatusChanged from both this service and the maintenance worker, and only a change reaches
 * StatusChanged.
 */
using LicenseSystemLibrary.Core.Infrastructure;
using LicenseSystemLibrary.Core.Models;
using Slascone.Client;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Core.Services;

/// <summary>
/// The licensing flow shared by every host: find a license with the entitlements, activate this
/// client on it, open a session, consume the limitations and keep the result in the state cache.
/// Failures come back as results, never as exceptions; a host adds offline fallbacks through the
/// two virtual hooks.
/// </summary>
public abstract class SlasconeServiceBase : ISlasconeService
{
    /// <summary>
    /// Protected so that derived hosts can reach the same managers from their overrides.
    /// </summary>
    protected readonly ILicenseManager _licenseManager;
    protected readonly IClientManager _clientManager;
    protected readonly IHeartbeatManager _heartbeatManager;
    protected readonly ISessionManager _sessionManager;
    protected readonly IConsumptionManager _consumptionManager;
    protected readonly ILicenseStateCache _licenseStateCache;
    protected readonly ILicenseMaintenanceWorker _maintenanceWorker;

    /// <summary>
    /// Last status announced per user, so StatusChanged fires only on a change and carries the
    /// previous status.
    /// </summary>
    private readonly ConcurrentDictionary<string, LicenseStatus> _announcedStatuses = new(StringComparer.Ordinal);

    /// <summary>
    /// Raised both from this service's own calls and from the maintenance worker's event, as wired
    /// in the constructor.
    /// </summary>
    public event EventHandler<LicenseStatusChangedEventArgs>? StatusChanged;

    /// <summary>
    /// Dependencies are stored unchecked; a null worker fails at the subscription below.
    /// </summary>
    protected SlasconeServiceBase(
        ILicenseManager licenseManager,
        IClientManager clientManager,
        IHeartbeatManager heartbeatManager,
        ISessionManager sessionManager,
        IConsumptionManager consumptionManager,
        ILicenseStateCache licenseStateCache,
        ILicenseMaintenanceWorker maintenanceWorker)
    {
        _licenseManager = licenseManager;
        _clientManager = clientManager;
        _heartbeatManager = heartbeatManager;
        _sessionManager = sessionManager;
        _consumptionManager = consumptionManager;
        _licenseStateCache = licenseStateCache;
        _maintenanceWorker = maintenanceWorker;
        // Transitions seen by the background loop reach the service's subscribers too.
        _maintenanceWorker.StatusChanged += (userId, status, reason) => RaiseStatusChanged(userId, status, reason);
    }

    public async Task<LicenseResult> AcquireLicenseAsync(
        string userId,
        ICollection<string> features,
        ICollection<string> limitations,
        string? clientId = null,
        CancellationToken cancellationToken = default)
    {
        // Built outside the try so the transient-error path can pass the same entitlements to
        // HandleNetworkError.
        var entitlements = new Entitlements { Features = features, Limitations = limitations };
        try
        {
            // The token is checked only here; none of the awaited calls below receives it.
            cancellationToken.ThrowIfCancellationRequested();
            var license = await _licenseManager.GetLicense(userId, entitlements).ConfigureAwait(false);
            // From here on the effective id, not the clientId argument, is used.
            var effectiveClientId = _clientManager.EnsureClientId(clientId);
            // The token key from activation goes to the session, the heartbeat and the
            // consumption.
            var tokenKey = await _clientManager.EnsureClientIsActivated(license, effectiveClientId).ConfigureAwait(false);
            await _sessionManager.SetSession(license, effectiveClientId, userId, tokenKey).ConfigureAwait(false);
            // The heartbeat decides validity, and its token key, when given, replaces the
            // activation's in the stored context.
            var licenseInfo = await _heartbeatManager.AddHeartbeat(userId, effectiveClientId, tokenKey).ConfigureAwait(false);
            if (!licenseInfo.Is_license_valid)
            {
                // Thrown inside the try so it passes the same catch filters as a server error.
                throw new LicenseNotActiveException("License is no longer valid");
            }

            // Consumption follows the validity check and comes before caching, so a throw here
            // caches nothing.
            await ConsumeAsync(userId, license, limitations, effectiveClientId, tokenKey).ConfigureAwait(false);

            var context = new LicenseContext(userId, effectiveClientId, licenseInfo.Token_key ?? tokenKey, license, entitlements, licenseInfo.License_users);
            // Stored as Valid under the user before any subscriber hears of it.
            _licenseStateCache.Store(userId, context, LicenseStatus.Valid);
            // A loop already running for this user and license only gets the new context; no loop
            // is started here.
            if (_maintenanceWorker.IsRunning(userId, license.Id))
            {
                _maintenanceWorker.UpdateContext(context);
            }

            // Fires only when the user's last announced status was not already Valid.
            RaiseStatusChanged(userId, LicenseStatus.Valid, "License acquired");
            return new LicenseResult { Status = LicenseStatus.Valid, Message = "License acquired", LicenseInfo = licenseInfo };
        }
        catch (Exception ex) when (LicenseExceptionHandler.IsTransient(ex))
        {
            // The filter runs first, so transient errors go to the overridable hook and never
            // reach the general catch.
            return HandleNetworkError(userId, entitlements, ex);
        }
        catch (Exception ex)
        {
            // Every other exception becomes a result and is announced with that result's status.
            var result = LicenseExceptionHandler.ToLicenseResult(ex);
            RaiseStatusChanged(userId, result.Status, result.Message);
            return result;
        }
    }

    /// <summary>
    /// Starts a loop for every license acquired for the user; a user with none gets no loop.
    /// </summary>
    public Task StartMaintenanceAsync(string userId, CancellationToken cancellationToken = default)
    {
        // Contexts without a license are skipped; the second item of each entry is unused.
        foreach (var (context, _) in _licenseStateCache.GetContexts(userId).Where(c => c.Context.License != null))
        {
            _maintenanceWorker.Start(context);
        }

        // Start runs synchronously, so the returned task is already complete; the token is unused.
        return Task.CompletedTask;
    }

    /// <summary>
    /// Only the user id reaches the worker; the token is unused.
    /// </summary>
    public Task StopMaintenanceAsync(string userId, CancellationToken cancellationToken = default)
        => _maintenanceWorker.StopAsync(userId);

    /// <summary>
    /// Read from the cache only; no server call is made.
    /// </summary>
    public LicenseStatus GetCurrentStatus(string userId) => _licenseStateCache.GetStatus(userId);

    public Task<LicenseCheckResultDto> CheckLicense(
        string userId,
        ICollection<string> features,
        ICollection<string> limitations,
        string? clientId = null)
        => CheckLicense(userId, new Entitlements { Features = features, Limitations = limitations }, clientId);

    /// <summary>
    /// Checks a license that carries the limitations alone, and consumes them.
    /// </summary>
    public Task<LicenseCheckResultDto> CheckLicense(string userId, ICollection<string> limitations)
        => CheckLicense(userId, new Entitlements { Limitations = limitations });

    /// <summary>
    /// A license with the entitlements and free seats is activated for this client and its
    /// limitations are consumed. 404: no license with the entitlements, 409: no free seat or a
    /// limitation's limit is reached.
    /// </summary>
    public async Task<LicenseCheckResultDto> CheckLicense(string userId, Entitlements entitlements, string? clientId = null)
    {
        // Unlike acquisition, this opens no session, sends no heartbeat, caches nothing and
        // announces no status.
        try
        {
            var license = await _licenseManager.GetLicense(userId, entitlements).ConfigureAwait(false);
            var effectiveClientId = _clientManager.EnsureClientId(clientId);
            var tokenKey = await _clientManager.EnsureClientIsActivated(license, effectiveClientId).ConfigureAwait(false);
            var consumption = await ConsumeAsync(userId, license, entitlements.Limitations, effectiveClientId, tokenKey).ConfigureAwait(false);
            // Status code and message come from the consumption, so a license that was found can
            // still report a failed limitation.
            return new LicenseCheckResultDto
            {
                StatusCode = consumption.StatusCode,
                Message = consumption.Message,
                Features = _licenseManager.GetLicenseFeatures(license, entitlements.Features)
                    .Select(f => new FeatureResult { FeatureId = f.Feature_id, FeatureName = f.Feature_name, Success = f.Is_active })
                    .ToList(),
                Limitations = ToLimitationResults(consumption)
            };
        }
        catch (Exception ex)
        {
            // Only an unreachable server may fall back to an offline license.
            var error = LicenseExceptionHandler.ToExceptionResult(ex, LicenseExceptionHandler.IsTransient(ex) ? TryOfflineFallback(entitlements) : null);
            return new LicenseCheckResultDto { StatusCode = error.StatusCode, Message = error.Message, Error = error.Error };
        }
    }

    /// <summary>
    /// Consumes a chosen amount of one limitation; no concurrent seat is taken and nothing is
    /// recorded in the consumption manager, so the per-user rollback does not see it.
    /// </summary>
    public async Task<ConsumptionResultDto?> ConsumeLicenseLimitation(string userId, string limitation, int amount, string? clientId = null)
    {
        try
        {
            var limitations = new List<string> { limitation };
            var license = await _licenseManager.GetLicense(userId, new Entitlements { Limitations = limitations }).ConfigureAwait(false);
            var effectiveClientId = _clientManager.EnsureClientId(clientId);
            var tokenKey = await _clientManager.EnsureClientIsActivated(license, effectiveClientId).ConfigureAwait(false);
            // First throws when the license has no such limitation; the catch below turns that
            // into an error result, as it does for an empty Result list.
            var licenseLimitation = _licenseManager.GetLicenseLimitationsNoConcurrency(license, limitations).First();
            var response = await _heartbeatManager.CreateConsumptionHeartbeat(userId, licenseLimitation, amount, effectiveClientId, tokenKey).ConfigureAwait(false);
            return new ConsumptionResultDto { StatusCode = response.StatusCode, Message = response.Message, Consumption = response.Result.First() };
        }
        catch (Exception ex)
        {
            var error = LicenseExceptionHandler.ToExceptionResult(ex);
            return new ConsumptionResultDto { StatusCode = error.StatusCode, Message = error.Message };
        }
    }

    public async Task<RollbackResultDto?> RollbackConsumptionHeartbeat(Guid limitationId, Guid? transactionId)
    {
        try
        {
            var result = await _heartbeatManager.RollbackConsumption(limitationId, transactionId).ConfigureAwait(false);
            // Only a 200 clears the local record; the record passed carries the limitation id
            // alone.
            if (result.StatusCode == 200)
            {
                _consumptionManager.RemoveConsumptions(new List<LimitationResult> { new LimitationResult { LimitationId = limitationId } });
            }

            return result;
        }
        catch (Exception ex)
        {
            var error = LicenseExceptionHandler.ToExceptionResult(ex);
            return new RollbackResultDto { StatusCode = error.StatusCode, Message = error.Message, Error = error.Error };
        }
    }

    public Task<RollbackConsumptionHeartbeatsByUserResultDto?> RollbackConsumptionHeartbeatsByUser(string userId)
        => RollbackConsumptionHeartbeatsByUserAndEdition(userId, null);

    /// <summary>
    /// 200 when every rollback succeeded, otherwise the status of the first that failed; the failed
    /// ones stay recorded for a later try.
    /// </summary>
    public async Task<RollbackConsumptionHeartbeatsByUserResultDto?> RollbackConsumptionHeartbeatsByUserAndEdition(string userId, string edition)
    {
        try
        {
            // One 60-second limit covers the whole batch; a cancellation that surfaces as an
            // exception ends in the catch below.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var responses = await _consumptionManager.RollbackUserConsumptions(userId, edition, cts.Token).ConfigureAwait(false);
            // Responses are checked in order: with 200, 409, 404 the result carries 409 and that
            // response's message.
            var failed = responses.FirstOrDefault(r => r.StatusCode != 200);
            return new RollbackConsumptionHeartbeatsByUserResultDto
            {
                StatusCode = failed?.StatusCode ?? 200,
                Message = failed == null ? "Consumptions rolled back" : failed.GetErrorMessage(),
                ConsumptionResponses = responses.ToArray()
            };
        }
        catch (Exception ex)
        {
            var error = LicenseExceptionHandler.ToExceptionResult(ex);
            return new RollbackConsumptionHeartbeatsByUserResultDto { StatusCode = error.StatusCode, Message = error.Message };
        }
    }

    /// <summary>
    /// Called when the license server cannot be reached during acquisition.
    /// </summary>
    protected virtual LicenseResult HandleNetworkError(string userId, Entitlements entitlements, Exception ex)
    {
        var message = $"Failed to connect to license system servers: {ex.Message}";
        // The base hook announces NetworkUnavailable; an override replaces the announcement along
        // with the result.
        RaiseStatusChanged(userId, LicenseStatus.NetworkUnavailable, message);
        return new LicenseResult { Status = LicenseStatus.NetworkUnavailable, Message = message, Error = new LicenseError { Message = message } };
    }

    /// <summary>
    /// The result to give instead of a network error when a check cannot reach the server; null
    /// when there is none.
    /// </summary>
    protected virtual ExceptionResultDto? TryOfflineFallback(Entitlements? entitlements) => null;

    protected void RaiseStatusChanged(string userId, LicenseStatus status, string? message)
    {
        // A user seen for the first time is compared against Unknown, so a first Unknown announces
        // nothing.
        var previous = _announcedStatuses.TryGetValue(userId, out var announced) ? announced : LicenseStatus.Unknown;
        // The new status is stored even when unchanged, before the comparison.
        _announcedStatuses[userId] = status;
        if (previous == status) return;
        StatusChanged?.Invoke(this, new LicenseStatusChangedEventArgs { UserId = userId, PreviousStatus = previous, NewStatus = status, Message = message });
    }

    /// <summary>
    /// Pool licenses take a concurrent-user seat first; the consumed limitations are recorded so
    /// the user's consumptions can be rolled back later.
    /// </summary>
    private async Task<LimitationConsumptionResultDto> ConsumeAsync(string userId, LicenseDto license, ICollection<string> limitations, string clientId, Guid tokenKey)
    {
        // A null result, or one without a transaction id, adds no seat record below.
        var concurrency = await _heartbeatManager.ConsumeConcurrencyLimitation(license, userId, clientId, tokenKey).ConfigureAwait(false);
        var licenseLimitations = _licenseManager.GetLicenseLimitationsNoConcurrency(license, limitations);
        // The requested limitations are consumed in a second call, after the seat.
        var consumption = await _heartbeatManager.CreateConsumption(userId, licenseLimitations, clientId, tokenKey).ConfigureAwait(false);

        var consumed = ToLimitationResults(consumption);
        // The seat goes only into the recorded list, not into the returned consumption, so
        // CheckLicense's limitation results do not show it.
        if (concurrency?.Transaction_id != null)
        {
            consumed.Add(new LimitationResult { LimitationId = concurrency.Limitation_id, CurrentUserTransactionId = concurrency.Transaction_id.Value, LimitationName = "Concurrent_Users", Success = true });
        }

        // Every result is recorded, failed ones included, since all of them are passed on.
        _consumptionManager.AddConsumption(userId, consumed);
        return consumption;
    }

    /// <summary>
    /// Missing ids become Guid.Empty and a missing name the empty string; success means the server
    /// gave a transaction id, so an entry with an id but no transaction id gives Success false and
    /// transaction Guid.Empty.
    /// </summary>
    private static List<LimitationResult> ToLimitationResults(LimitationConsumptionResultDto consumption)
        => consumption.LimitationConsumptions.Select(l => new LimitationResult
        {
            LimitationId = l.LimitationId ?? Guid.Empty,
            LimitationName = l.LimitationName ?? "",
            CurrentUserTransactionId = l.CurrentUserTransactionId ?? Guid.Empty,
            Success = l.CurrentUserTransactionId.HasValue
        }).ToList();
}
