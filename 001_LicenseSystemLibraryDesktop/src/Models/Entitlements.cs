/*
 * Keeps the old Desktop type name working as an empty subclass of the Core type.
 */
using System;

namespace LicenseSystemLibrary.Desktop.Models
{
    [Obsolete("Moved to LicenseSystemLibrary.Core.Models.Entitlements. Update your using directive.")]
    public class Entitlements : Core.Models.Entitlements
    {
    }
}
