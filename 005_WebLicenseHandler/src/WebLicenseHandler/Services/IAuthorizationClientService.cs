/*
 * Declares the login client contract: silent login and cancellable interactive login, both
 * yielding CommonLoginResult, plus logout and fetching a token for a named audience.
 */
using System.Threading;
using System.Threading.Tasks;
using WebLicenseHandler.Models;

namespace WebLicenseHandler.Services
{
    public interface IAuthorizationClientService
    {
        Task<CommonLoginResult> SilentLoginAsync();

        Task<CommonLoginResult> LoginAsync(CancellationToken cancellationToken);

        Task LogoutAsync();

        Task<string> GetTokenForAudienceAsync(string audience);
    }
}
