/*
 * Declares a parameterless void delegate type for license-lost notifications.
 */
namespace WebLicenseHandler.Services
{
    public delegate void LicenseLostHandler();
}
