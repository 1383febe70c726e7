/*
 * Declares fetching SlasconeSettings asynchronously, given a token string as input.
 */
using System.Threading.Tasks;
using LicenseSystemLibrary.Desktop.Models;

namespace WebLicenseHandler.Services
{
    public interface ILsssService
    {
        Task<SlasconeSettings> GetLsssDataAsync(string token);
    }
}
