/*
 * Bundles a status code, a message that defaults to empty, an optional error and optional license
 * info.
 */
using Slascone.Client;

namespace LicenseSystemLibrary.Core.Models;

public class ExceptionResultDto
{
    public LicenseInfoDto? LicenseInfo { get; set; }
    public int StatusCode { get; set; }

    public LicenseError? Error { get; set; }

    public string Message { get; set; } = "";
}
