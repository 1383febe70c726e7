using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    /// <summary>
    /// Class UsageHeartbeatEntry.
    /// </summary>
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.UsageHeartbeatEntry. Update your using directive.")]
    public class UsageHeartbeatEntry : Core.Models.UsageHeartbeatEntry
    {
    }
}
