/*
 * Supplies the current time as a UTC offset value behind an interface.
 */
using System;

namespace LicenseSystemLibrary.Core.Abstractions;

public interface ISystemClock
{
    DateTimeOffset UtcNow { get; }
}
