using System;


namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// Result from the feature service.
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.FeatureCheckResultDto. Update your using directive.")]
    public class FeatureCheckResultDto : Core.Models.FeatureCheckResultDto
    {
    }
}
