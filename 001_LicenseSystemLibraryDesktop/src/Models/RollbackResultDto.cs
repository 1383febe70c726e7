using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// Result from the consumption service.
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.RollbackResultDto. Update your using directive.")]
    public class RollbackResultDto : Core.Models.RollbackResultDto
    {
    }
}
