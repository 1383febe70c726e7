/*
 * Keeps one refresh token on disk in a file named "rt" inside the given directory. SaveToken
 * encrypts the UTF-8 text with ProtectedData for the current Windows user and writes it as Base64;
 * LoadToken reverses both steps. A file that cannot be decoded or decrypted is deleted, and
 * LoadToken then returns null, as it does when no file exists. DeleteToken and ClearRefreshToken
 * both remove the file, but only ClearRefreshToken catches and logs failures.
 */
using System;
using System.IO;
using Common.InversionOfControl.Base;
using System.Security.Cryptography;
using System.Text;

namespace WebLicenseHandler.Models
{
    /// <summary>
    /// Handles secure storage of refresh tokens.
    /// </summary>
    public sealed class RefreshTokenStorage : IRefreshTokenStorage
    {
        private readonly string filePath;

        public RefreshTokenStorage(string filePath)
        {
            // Example: "C:\data" becomes "C:\data\rt"; the constructor does not create the folder.
            this.filePath = Path.Combine(filePath, "rt");
        }

        public void SaveToken(string refreshToken)
        {
            if (string.IsNullOrWhiteSpace(refreshToken))
            {
                IoC.Logger.Error($"RefreshTokenStorage.SaveToken: Refresh token cannot be null or empty {nameof(refreshToken)}");
                return;
            }
            try
            {
                // CurrentUser scope ties the data to this Windows account, so another user cannot
                // decrypt it. Only CryptographicException is caught; IO errors from the writes
                // below reach the caller.
                var encryptedBytes = ProtectedData.Protect(
                    Encoding.UTF8.GetBytes(refreshToken),
                    null,
                    DataProtectionScope.CurrentUser);

                var base64 = Convert.ToBase64String(encryptedBytes);

                // Path.GetDirectoryName recovers the folder given to the constructor, created here
                // in case it does not exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
                File.WriteAllText(filePath, base64);
                IoC.Logger.Info($"RefreshTokenStorage.SaveToken: Refresh token saved successfully.");
            }
            catch (CryptographicException ex)
            {
                IoC.Logger.Error($"Failed to encrypt refresh token, {ex.Message}");
            }
        }

        public string? LoadToken()
        {

            if (!File.Exists(filePath))
            {
                IoC.Logger.Info($"RefreshTokenStorage.LoadToken: File does not exist for refresh tokens.");
                return null;
            }

            try
            {
                var base64 = File.ReadAllText(filePath);
                // Throws FormatException if the file text is not valid Base64.
                var encryptedBytes = Convert.FromBase64String(base64);

                var decryptedBytes = ProtectedData.Unprotect(
                    encryptedBytes,
                    null,
                    DataProtectionScope.CurrentUser);

                IoC.Logger.Info($"RefreshTokenStorage.LoadToken: Refresh token loaded successfully.");
                return Encoding.UTF8.GetString(decryptedBytes);
            }
            catch (Exception ex) when (ex is CryptographicException || ex is FormatException)
            {
                IoC.Logger.Error($"RefreshTokenStorage.LoadToken failed due to {ex.Message}. Token corrupted or encrypted by different user.");
                DeleteToken();
                return null;
            }
        }

        public void DeleteToken()
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// An empty file counts as no token, but a non-empty file is not checked for being
        /// decryptable.
        /// </summary>
        public bool HasRefreshToken()
        {
            return File.Exists(filePath) && new FileInfo(filePath).Length > 0;
        }

        public void ClearRefreshToken()
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"RefreshTokenStorage.ClearRefreshToken failed. Exception with message {ex.Message}");
            }
        }
    }
}
