using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// feature check error result
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.FeatureResult. Update your using directive.")]
    public class FeatureResult : Core.Models.FeatureResult
    {
    }
}
