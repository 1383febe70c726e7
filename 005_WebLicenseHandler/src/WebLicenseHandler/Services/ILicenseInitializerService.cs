/*
 * Declares asynchronous initialisation from SlasconeSettings and a flag reporting whether
 * initialisation happened.
 */
using System.Threading.Tasks;
using LicenseSystemLibrary.Desktop.Models;

namespace WebLicenseHandler.Services
{
    public interface ILicenseInitializerService
    {
        bool IsLicenseServiceInitialized { get; }
        Task InitializeAsync(SlasconeSettings licenseSettings);
    }
}
