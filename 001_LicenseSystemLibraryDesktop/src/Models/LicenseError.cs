using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// license check error result
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.LicenseError. Update your using directive.")]
    public class LicenseError : Core.Models.LicenseError
    {
    }
}
