/*
 * Lists the licenser's lifecycle states, including a temporary no-license state.
 */
namespace WebLicenseHandler.Models
{
    public enum LicenserState
    {
        Started,
        Running,
        NoLicenseTemporary,
        Exited
    }
}
