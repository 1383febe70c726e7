/*
 * Immutable record tying a user and client to a token key, a license, entitlements and,
 * optionally, the active sessions.
 */
using System;
using System.Collections.Generic;
using Slascone.Client;

namespace LicenseSystemLibrary.Core.Models;

public sealed record LicenseContext(
    string UserId,
    string ClientId,
    Guid TokenKey,
    LicenseDto License,
    Entitlements Entitlements,
    ICollection<LicenseUserDto>? ActiveSessions = null);
