/*
 * Carries the access, refresh and identity tokens from one login; each is set once by the
 * constructor and read-only afterwards.
 */
namespace WebLicenseHandler.Models
{
    public class CommonLoginResult
    {
        public string AccessToken { get; private set; }
        public string RefreshToken { get; private set; }
        public string IdentityToken { get; private set; }
        public CommonLoginResult(string accessToken, string refreshToken, string identityTokey)
        {
            AccessToken = accessToken;
            RefreshToken = refreshToken;
            IdentityToken = identityTokey;
        }
    }
}
