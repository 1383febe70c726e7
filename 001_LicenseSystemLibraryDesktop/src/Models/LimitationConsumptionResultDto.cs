using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// Result from the limitation consumption service.
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.LimitationConsumptionResultDto. Update your using directive.")]
    public class LimitationConsumptionResultDto : Core.Models.LimitationConsumptionResultDto
    {
    }
}
