/*
 * Contract for a per-user in-memory store of license contexts and their last statuses. A user can
 * hold several contexts: GetContexts returns them all, GetSnapshot reads one context and its
 * status together, and the licenseId overload of Invalidate removes a single one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using LicenseSystemLibrary.Core.Concurrency;
using LicenseSystemLibrary.Core.Models;

namespace LicenseSystemLibrary.Core.Services;

/// <summary>
/// In-memory store for license contexts and last statuses.
/// </summary>
public interface ILicenseStateCache
{
    void Store(string userId, LicenseContext context, LicenseStatus status);
    LicenseContext? GetContext(string userId);
    LicenseStatus GetStatus(string userId);
    (LicenseContext? Context, LicenseStatus Status) GetSnapshot(string userId);
    void Invalidate(string userId);
    void Invalidate(string userId, Guid licenseId);
    IReadOnlyCollection<(LicenseContext Context, LicenseStatus Status)> GetContexts(string userId);
}
