/*
 * Event data for a user's license status moving from one value to another, with an optional
 * message.
 */
using System;

namespace LicenseSystemLibrary.Core.Models;

public sealed class LicenseStatusChangedEventArgs : EventArgs
{
    public string UserId { get; init; } = "";
    public LicenseStatus PreviousStatus { get; init; }
    public LicenseStatus NewStatus { get; init; }
    public string? Message { get; init; }
}
