using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// Class LimitationConsumption.
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.LimitationConsumption. Update your using directive.")]
    public class LimitationConsumption : Core.Models.LimitationConsumption
    {
    }
}
