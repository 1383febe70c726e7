/*
 * Declares asynchronous login producing an Auth0LoginResult, and asynchronous logout.
 */
using System.Threading.Tasks;
using Domain.License;

namespace WebLicenseHandler.Services
{
    public interface IAuthorizationManager
    {
        Task<Auth0LoginResult> LoginAsync();

        Task LogoutAsync();
    }
}
