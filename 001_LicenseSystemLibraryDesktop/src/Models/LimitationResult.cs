using System;


namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// limitation check error result
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.LimitationResult. Update your using directive.")]
    public class LimitationResult : Core.Models.LimitationResult
    {
    }
}
