// Stand-in for Auth0.OidcClient (the Auth0 sign-in client): no registry serves it here and no
// sign-in service can be reached. Sign-in and token refresh answer an error result; logout does
// nothing. Only the members the web licence handler (005) calls.
using System.Threading;
using System.Threading.Tasks;
using Duende.IdentityModel.OidcClient;
using Duende.IdentityModel.OidcClient.Browser;
using Duende.IdentityModel.OidcClient.Results;

namespace Auth0.OidcClient
{
    public class Auth0ClientOptions
    {
        public IBrowser Browser { get; set; }
        public string Domain { get; set; }
        public string ClientId { get; set; }
        public string Scope { get; set; }
    }

    public class Auth0Client
    {
        private const string Refused = "Sign-in service stand-in: no sign-in is possible.";

        public Auth0Client(Auth0ClientOptions options)
        {
        }

        public Task<LoginResult> LoginAsync(object extraParameters = null, CancellationToken cancellationToken = default)
            => Task.FromResult(new LoginResult("access_denied", Refused));

        public Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken, CancellationToken cancellationToken = default)
            => Task.FromResult(new RefreshTokenResult { Error = "invalid_grant", ErrorDescription = Refused });

        public Task LogoutAsync() => Task.CompletedTask;
    }
}
