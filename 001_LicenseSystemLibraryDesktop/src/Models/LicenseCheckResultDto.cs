using System;


namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// Result from the license check service.
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.LicenseCheckResultDto. Update your using directive.")]
    public class LicenseCheckResultDto : Core.Models.LicenseCheckResultDto
    {
    }
}
