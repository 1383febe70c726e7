/*
 * Implements the clock with the real system UTC time, read anew on each access.
 */
using System;

namespace LicenseSystemLibrary.Core.Abstractions;

public sealed class SystemClock : ISystemClock
{
    public static readonly SystemClock Instance = new();
    public DateTimeOffset UtcNow => DateTimeOffset.UtcNow;
}
