/*
 * Reports whether the requested features exist, with a status code and an optional message.
 */
namespace LicenseSystemLibrary.Core.Models;

public class FeatureCheckResultDto
{
    public bool FeaturesExist { get; set; }
    public int StatusCode { get; set; }
    public string? Message { get; set; }
}
