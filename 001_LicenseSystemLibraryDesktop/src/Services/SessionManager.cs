/*
 * Keeps session state per user and license against the Slascone API, in two concurrent
 * dictionaries keyed by (UserId, LicenseId): one caches the last session status and the other
 * holds the session id that status was opened with. SetSession is the entry point. It resolves a
 * session id, reuses the cached status while it is valid and younger than the refresh interval,
 * and otherwise reopens the session through the client wrapper and stores the result.
 * CloseSessionAsync closes the session on the server and then drops both entries, while the
 * ClearSession overloads drop entries without calling the server.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using LicenseSystemLibrary.Core;
using LicenseSystemLibrary.Core.Abstractions;
using LicenseSystemLibrary.Core.Infrastructure;
using LicenseSystemLibrary.Core.Services;
using Slascone.Client;

namespace LicenseSystemLibrary.Desktop.Services;

/// <summary>
/// Manages session lifecycle for license validation. Desktop implementation.
/// </summary>
public class SessionManager : ISessionManager
{
    private readonly ISlasconeClientWrapper _slasconeClient;
    private readonly IConsumptionManager _consumptionManager;
    private readonly ILogger<SessionManager> _logger;
    private readonly ISystemClock _clock;
    /// <summary>
    /// The last status the server returned for each pair, written only after a successful open.
    /// </summary>
    private readonly ConcurrentDictionary<(string UserId, Guid LicenseId), SessionStatusDto> _sessionStatuses = new();
    /// <summary>
    /// The session id used for each pair, so later opens and closes reuse one id instead of making
    /// a new one.
    /// </summary>
    private readonly ConcurrentDictionary<(string UserId, Guid LicenseId), Guid> _openedSessionIds = new();
    private readonly TimeSpan _sessionLength = TimeSpan.FromMinutes(5);
    /// <summary>
    /// A cached status older than this is reopened, so with the 5-minute checkout a session is
    /// renewed about three minutes before it runs out, provided SetSession is called.
    /// </summary>
    private readonly TimeSpan _refreshLength = TimeSpan.FromMinutes(2);

    public SessionManager(
        ISlasconeClientWrapper slasconeClient,
        LicenseSystemLibrary.Core.Models.SlasconeSettings settings,
        IConsumptionManager consumptionManager,
        ILogger<SessionManager> logger,
        ISystemClock clock)
    {
        _slasconeClient = slasconeClient;
        _consumptionManager = consumptionManager;
        _logger = logger;
        _clock = clock;
    }

    /// <summary>
    /// Status 200 returns the server's status. Some 409 error ids become specific exceptions. Every
    /// other result, including a 409 with an unlisted id, logs a warning and throws
    /// SessionNotOpenedException with a message built from the response.
    /// </summary>
    private async Task<SessionStatusDto> OpenSessionAsync(Guid licenseId, string clientId, string userId, Guid sessionId)
    {
        var openSessionDto = new SessionRequestDto
        {
            License_id = licenseId,
            Client_id = clientId,
            User_id = userId,
            Session_id = sessionId,
            Checkout_period = _sessionLength.TotalMinutes
        };
        var response = await _slasconeClient.OpenSessionAsync(openSessionDto).ConfigureAwait(false);
        switch (response.StatusCode)
        {
            case 200:
                _logger.LogInformation("Session opened for user {UserId}", userId);
                return response.Result;
            case 409:
                if (response.Error?.Id == 12006)
                    throw new AllowedSessionsReachedException(response.Error.Message, response.StatusCode, response.Error.Id);
                if (response.Error?.Id == 12002)
                    throw new AllowedSessionsReachedException(response.Error.Message, response.StatusCode, response.Error.Id);
                if (response.Error?.Id == 1007)
                    throw new AllowedSessionsReachedException(response.Error.Message, response.StatusCode, response.Error.Id);
                if (response.Error?.Id == 1002)
                    throw new LicenseNotActiveException(response.Error.Message, response.StatusCode, response.Error.Id);
                if (response.Error?.Id == 12000)
                    throw new SessionNotOpenedException(response.Error.Message, response.StatusCode, response.Error.Id);
                break;
        }
        var message = response.BuildErrorMessage("Open session");
        _logger.LogWarning("Session lost/failed for user {UserId}: {Message}", userId, message);
        throw new SessionNotOpenedException(message, response.StatusCode, response.GetSlasconeErrorId());
    }

    /// <summary>
    /// Returns true when there is no cached status, the cached status is invalid, or more than
    /// _refreshLength has passed since the server's modified date. Example: modified at 10:00:00
    /// and now 10:02:30 gives 150,000 ms, which is above 120,000, so a refresh is needed.
    /// </summary>
    private bool IsSessionRefreshNeeded(string userId, Guid licenseId)
    {
        if (!_sessionStatuses.TryGetValue((userId, licenseId), out var sessionStatus)) return true;
        if (!sessionStatus.Is_session_valid) return true;
        var nowTs = _clock.UtcNow.ToUnixTimeMilliseconds();
        var modifiedTs = sessionStatus.Session_modified_date?.ToUnixTimeMilliseconds();
        // If Session_modified_date is null, diff is null and the lifted comparison below is false,
        // so a valid cached status is kept.
        var diff = nowTs - modifiedTs;
        return diff > _refreshLength.TotalMilliseconds;
    }

    /// <summary>
    /// Prefers the id this instance opened and otherwise takes the first active session the license
    /// lists for the user; with neither, nothing is sent.
    /// </summary>
    public async Task CloseSessionAsync(LicenseDto license, string clientId, string userId, Guid tokenKey)
    {
        Guid? sessionId = _openedSessionIds.TryGetValue((userId, license.Id), out var openedSessionId)
            ? openedSessionId
            : TryGetExistingSessionId(license, userId);

        if (sessionId == null)
        {
            _logger.LogDebug("No open session found for user {UserId}; skipping close", userId);
            return;
        }

        var closeSessionDto = new SessionRequestDto
        {
            License_id = license.Id,
            Client_id = clientId,
            User_id = userId,
            Session_id = sessionId
        };
        // The response is not inspected, and the local entries are cleared once the call returns;
        // an exception from the call leaves them in place.
        await _slasconeClient.CloseSessionAsync(closeSessionDto).ConfigureAwait(false);
        ClearSession(userId, license.Id);
    }

    public async Task<SessionStatusDto> SetSession(LicenseDto license, string clientId, string userId, Guid tokenKey)
    {
        var sessionId = GetSessionId(license, clientId, userId);
        _logger.LogDebug("Checking session for user {UserId}", userId);

        SessionStatusDto? newSessionStatus;
        // The TryGetValue repeats the lookup so the cached status can be read, and it fails if the
        // entry was removed after the refresh check.
        if (!IsSessionRefreshNeeded(userId, license.Id) && _sessionStatuses.TryGetValue((userId, license.Id), out var sessionStatus))
        {
            newSessionStatus = sessionStatus;
        }
        else
        {
            newSessionStatus = await OpenSessionAsync(license.Id, clientId, userId, sessionId);
            // Both dictionaries change only after a successful open; a failed open throws and
            // leaves the previous entries untouched.
            _sessionStatuses[(userId, license.Id)] = newSessionStatus;
            _openedSessionIds[(userId, license.Id)] = sessionId;
            _logger.LogInformation("Session set for user {UserId}", userId);
        }
        return newSessionStatus!;
    }

    public void ClearSession(string userId)
    {
        // Matching keys are collected into a list first and then removed one by one. A user with
        // no entries is a no-op.
        foreach (var key in _openedSessionIds.Keys.Where(k => k.UserId == userId).ToList())
            _openedSessionIds.TryRemove(key, out _);
        foreach (var key in _sessionStatuses.Keys.Where(k => k.UserId == userId).ToList())
            _sessionStatuses.TryRemove(key, out _);
    }

    public void ClearSession(string userId, Guid licenseId)
    {
        _openedSessionIds.TryRemove((userId, licenseId), out _);
        _sessionStatuses.TryRemove((userId, licenseId), out _);
    }

    /// <summary>
    /// Returns null when the license has no users, the user is missing, or the user has no active
    /// sessions.
    /// </summary>
    private static Guid? TryGetExistingSessionId(LicenseDto license, string userId)
    {
        var licenseUser = license.License_users?.FirstOrDefault(u => u.User_id == userId);
        return licenseUser?.Active_sessions?.FirstOrDefault()?.Session_id;
    }

    private Guid GetSessionId(LicenseDto license, string clientId, string userId)
    {
        var licenseUser = license.License_users?.FirstOrDefault(u => u.User_id == userId);
        // This check runs before the cache lookup, so a user absent from the license fails even
        // when an id is cached.
        if (licenseUser == null) throw new Exception("User not found in license");
        if (_openedSessionIds.TryGetValue((userId, license.Id), out var openedSessionId))
            return openedSessionId;
        var sessionId = TryGetExistingSessionId(license, userId);
        // Order of preference: the id this instance opened, then the server's first active
        // session, then a fresh Guid.
        return sessionId ?? Guid.NewGuid();
    }
}
