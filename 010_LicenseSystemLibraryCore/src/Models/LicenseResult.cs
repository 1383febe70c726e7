/*
 * Init-only result of a license operation: status, optional message, structured error and license
 * info.
 */
using Slascone.Client;

namespace LicenseSystemLibrary.Core.Models;

public sealed class LicenseResult
{
    public LicenseStatus Status { get; init; }

    public string? Message { get; init; }

    public LicenseError? Error { get; init; }

    public LicenseInfoDto? LicenseInfo { get; init; }
}
