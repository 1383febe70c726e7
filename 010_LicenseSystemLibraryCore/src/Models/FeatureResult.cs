/*
 * Pairs a feature's id and name with whether its check succeeded.
 */
using System;

namespace LicenseSystemLibrary.Core.Models;

public class FeatureResult
{
    public Guid FeatureId { get; set; }
    public string FeatureName { get; set; } = "";
    public bool Success { get; set; }
}
