/*
 * Caches license context and status per user in a concurrent map keyed by user id plus license id.
 * Store writes one entry per user-and-license pair, and the reads scan every key for the user's
 * prefix. Both Invalidate overloads drop entries by that same prefix or exact key.
 */
using System;
using System.Collections.Generic;
using LicenseSystemLibrary.Core.Models;

namespace LicenseSystemLibrary.Core.Services;

public sealed class LicenseStateCache : ILicenseStateCache
{
    // Keyed by (userId, License?.Id) — a single GUID per license.
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, CacheEntry> _entries = new();

    private sealed record CacheEntry(LicenseContext Context, LicenseStatus Status);

    // Inner separator: unit-separator (0x1F) avoids clashing with GUID characters ('-') and colons.
    private const char Sep = '\x1F';

    /// <summary>
    /// A context with no license is stored under Guid.Empty, so each user holds at most one
    /// license-less entry.
    /// </summary>
    private static string Key(string userId, LicenseContext context)
        => $"{userId}{Sep}{context.License?.Id ?? Guid.Empty}";

    private static string Key(string userId, Guid licenseId)
        => $"{userId}{Sep}{licenseId}";

    // Prefix used to scan all licenses for one user.
    private static string Prefix(string userId) => $"{userId}{Sep}";

    public void Store(string userId, LicenseContext context, LicenseStatus status)
    {
        // Storing the same user and license again replaces the earlier entry.
        _entries[Key(userId, context)] = new CacheEntry(context, status);
    }

    public LicenseContext? GetContext(string userId)
    {
        var prefix = Prefix(userId);
        // Returns whichever matching entry the dictionary enumerates first, and null when the user
        // has none.
        foreach (var pair in _entries)
            if (pair.Key.StartsWith(prefix, StringComparison.Ordinal))
                return pair.Value.Context;
        return null;
    }

    public LicenseStatus GetStatus(string userId)
    {
        var prefix = Prefix(userId);
        LicenseStatus? combined = null;
        foreach (var pair in _entries)
        {
            if (!pair.Key.StartsWith(prefix, StringComparison.Ordinal)) continue;
            var s = pair.Value.Status;
            // The first status seeds the result, and each non-Valid one replaces it. Statuses
            // Valid then Expired give Expired; all Valid gives Valid.
            combined ??= s;
            if (s != LicenseStatus.Valid) combined = s; // worst-wins
        }
        // A user with no entries gets Unknown.
        return combined ?? LicenseStatus.Unknown;
    }

    /// <summary>Context + status come from the same license → no blended result.</summary>
    public (LicenseContext? Context, LicenseStatus Status) GetSnapshot(string userId)
    {
        var prefix = Prefix(userId);
        LicenseContext? worstContext = null;
        LicenseStatus? worstStatus = null;
        foreach (var pair in _entries)
        {
            if (!pair.Key.StartsWith(prefix, StringComparison.Ordinal)) continue;
            var entry = pair.Value;
            var s = entry.Status;
            // Applies the same selection as GetStatus but carries each status's context with it,
            // so the pair always comes from one entry.
            if (worstContext is null) { worstContext = entry.Context; worstStatus = s; }
            if (s != LicenseStatus.Valid) { worstContext = entry.Context; worstStatus = s; }
        }
        return worstStatus.HasValue ? (worstContext, worstStatus.Value) : (null, LicenseStatus.Unknown);
    }

    public void Invalidate(string userId)
    {
        var prefix = Prefix(userId);
        // The Keys collection is a snapshot, so removing entries during this loop is allowed.
        foreach (var key in _entries.Keys)
            if (key.StartsWith(prefix, StringComparison.Ordinal))
                _entries.TryRemove(key, out _);
    }

    /// <summary>
    /// Matches only the exact key, so a license-less entry needs Guid.Empty here.
    /// </summary>
    public void Invalidate(string userId, Guid licenseId) =>
        _entries.TryRemove(Key(userId, licenseId), out _);

    public IReadOnlyCollection<(LicenseContext Context, LicenseStatus Status)> GetContexts(string userId)
    {
        var prefix = Prefix(userId);
        var result = new List<(LicenseContext, LicenseStatus)>();
        foreach (var pair in _entries)
            if (pair.Key.StartsWith(prefix, StringComparison.Ordinal))
                result.Add((pair.Value.Context, pair.Value.Status));
        // Returns a new list that later cache changes do not alter.
        return result;
    }
}
