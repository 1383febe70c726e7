using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// Result from the consumption service.
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.ExceptionResultDto. Update your using directive.")]
    public class ExceptionResultDto : Core.Models.ExceptionResultDto
    {
    }
}
