/*
 * Declares saving, loading, deleting, clearing and checking for a stored refresh token.
 */
namespace WebLicenseHandler.Models
{
    public interface IRefreshTokenStorage
    {
        void SaveToken(string refreshToken);

        string LoadToken();

        void DeleteToken();

        bool HasRefreshToken();

        void ClearRefreshToken();
    }
}
