using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// Class SlasconeSettings.
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.SlasconeSettings. Update your using directive.")]
    public class SlasconeSettings : Core.Models.SlasconeSettings
    {
    }
}
