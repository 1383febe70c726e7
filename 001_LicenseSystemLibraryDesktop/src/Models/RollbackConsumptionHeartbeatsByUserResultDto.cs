using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// Result from the consumption service.
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.RollbackConsumptionHeartbeatsByUserResultDto. Update your using directive.")]
    public class RollbackConsumptionHeartbeatsByUserResultDto : Core.Models.RollbackConsumptionHeartbeatsByUserResultDto
    {
    }
}
