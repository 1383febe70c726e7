/*
 * Declares the session contract: a user set from an access token and company name, logout, and
 * methods to add, remove, name and check consumed limitations.
 */
using Common.Models;

namespace WebLicenseHandler.Models
{
    public interface IAuth
    {
        IAuth0User User { get; }
        string AccessToken { get; set; }
        LimitationConsumption LimitationConsumption { get; }
        void SetUser(string accessToken, string companyName);
        void Logout();
        void AddLimitationConsumption(LimitationConsumption limitationConsumption);
        LimitationConsumption RemoveLimitationConsumption();
        string GetConsumedLimitationName();
        bool CheckConsumedLimitation(string limitationName);
    }
}
