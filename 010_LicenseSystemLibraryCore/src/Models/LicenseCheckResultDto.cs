/*
 * Gathers a license check's status code, message and optional error, along with per-feature and
 * per-limitation outcomes. Both outcome collections start empty rather than null.
 */
using System.Collections.Generic;
using Slascone.Client;

namespace LicenseSystemLibrary.Core.Models;

public class LicenseCheckResultDto
{
    public int StatusCode { get; set; }
    public string? Message { get; set; }

    public LicenseError? Error { get; set; }

    public ICollection<FeatureResult> Features { get; set; } = new List<FeatureResult>();
    public ICollection<LimitationResult> Limitations { get; set; } = new List<LimitationResult>();
}
