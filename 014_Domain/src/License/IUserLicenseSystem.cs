/*
 * Asynchronous user login, returning an Auth0LoginResult, and logout.
 */
using System.Threading.Tasks;

namespace Domain.License
{
    public interface IUserLicenseSystem
    {
        Task<Auth0LoginResult> LoginAsync();

        Task LogoutAsync();
    }
}
