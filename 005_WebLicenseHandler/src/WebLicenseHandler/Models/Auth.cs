/*
 * Keeps the signed-in user and the one limitation consumption held for the session. SetUser turns
 * an identity JWT into a user object, and the license service reads, swaps and clears the
 * consumption through the other methods. Only one consumption is held at a time, so adding one
 * replaces whatever was there. SetUser and AddLimitationConsumption take the same lock.
 */
using System.Linq;
using Common.InversionOfControl.Base;
using Common.Models;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace WebLicenseHandler.Models
{
    public class Auth : IAuth
    {
        public IAuth0User User { get; private set; }
        public string AccessToken { get; set; }
        /// <summary>
        /// Starts as an empty consumption (empty name, empty ids), which the license service reads
        /// as nothing consumed.
        /// </summary>
        public LimitationConsumption LimitationConsumption { get; private set; } = new LimitationConsumption();
        private readonly object lockObj = new object();

        public void SetUser(string identityToken, string companyName)
        {
            lock (lockObj)
            {
                var handler = new JwtSecurityTokenHandler();
                // ReadJwtToken only parses the token and throws on malformed input; it does not
                // check signature or expiry. Each claim that is missing comes through as null
                // below.
                var identityJwt = handler.ReadJwtToken(identityToken);

                var nickname = identityJwt.Claims.FirstOrDefault(c => c.Type == "nickname")?.Value;
                var email = identityJwt.Claims.FirstOrDefault(c => c.Type == "email")?.Value;
                var sub = identityJwt.Claims.FirstOrDefault(c => c.Type == "sub")?.Value;
                var customRoles = identityJwt.Claims.FirstOrDefault(c => c.Type == "https://portal.solsavel.com/roles")?.Value;
                var customFamilyName = identityJwt.Claims.FirstOrDefault(c => c.Type == "https://portal.solsavel.com/family_name")?.Value;
                var customGivenName = identityJwt.Claims.FirstOrDefault(c => c.Type == "https://portal.solsavel.com/given_name")?.Value;

                User = new Auth0User(nickname, email, sub, customRoles, customFamilyName, customGivenName);

                // Without a subject, User is still replaced, but CompanyName is not filled and
                // LoggedIn is not set to true.
                if (string.IsNullOrEmpty(User.Subject))
                {
                    IoC.Logger.Error($"Auth0ClientService.SilentLoginAsync: 'sub' claim not found on access token.");
                    return;
                }

                User.CompanyName = companyName;
                User.LoggedIn = true;
            }
        }
        public void AddLimitationConsumption(LimitationConsumption limitationConsumption)
        {
            lock (lockObj)
            {
                this.LimitationConsumption = limitationConsumption;
            }
        }

        /// <summary>
        /// Hands back the current consumption and leaves an empty one in its place, so the caller
        /// can roll back the old transaction after local state is already cleared.
        /// </summary>
        public LimitationConsumption RemoveLimitationConsumption()
        {
            var currentConsumption = this.LimitationConsumption;
            this.LimitationConsumption = new LimitationConsumption();
            return currentConsumption;
        }

        public void Logout()
        {
            User = null;
            this.LimitationConsumption = new LimitationConsumption();
        }
        public string GetConsumedLimitationName()
        {
            return LimitationConsumption.LimitationName;
        }
        /// <summary>
        /// Compares by name only; with nothing consumed the stored name is empty, so passing ""
        /// returns true.
        /// </summary>
        public bool CheckConsumedLimitation(string limitationName)
        {
            return LimitationConsumption.LimitationName == limitationName;
        }
    }
}
