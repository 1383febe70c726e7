/*
 * Declares fetching the caller's UserOrganization asynchronously using a token string.
 */
using System.Threading.Tasks;
using WebLicenseHandler.Models;

namespace WebLicenseHandler.Services
{
    public interface IOrganizationApiService
    {
        Task<UserOrganization> GetMyOrganizationAsync(string token);
    }
}
