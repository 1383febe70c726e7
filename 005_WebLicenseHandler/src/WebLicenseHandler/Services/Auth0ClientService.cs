/*
 * Signs the user in, refreshes their session from a stored refresh token, and fetches access
 * tokens for extra audiences, using an OIDC client. Each public method builds a fresh client
 * through GetClient, which plugs in CustomBrowser so any interactive sign-in opens in the WebView2
 * popup. The refresh token is the only state kept between runs: SilentLoginAsync reads it and
 * writes back the current one, LoginAsync stores the one from an interactive login, and
 * LogoutAsync clears it before ending the remote session. Most failures come back as null;
 * cancellation and InvalidOperationException from LoginAsync, and error results in
 * GetTokenForAudienceAsync, are thrown.
 */
using Common.InversionOfControl.Base;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System;
using Duende.IdentityModel.OidcClient.Results;
using Duende.IdentityModel.OidcClient;
using Duende.IdentityModel.OidcClient.Browser;
using Auth0.OidcClient;
using WebLicenseHandler.Models;

namespace WebLicenseHandler.Services
{
    public class Auth0ClientService : IAuthorizationClientService
    {
        private readonly IRefreshTokenStorage refreshTokenStorage;
        /// <summary>
        /// Supplies the domain, client id and optional audience read on every GetClient and
        /// GetExtraParameters call; it is only assigned in the constructor.
        /// </summary>
        private PribedexPortalSettings pribedexPortalSettings;
        public Auth0ClientService(IRefreshTokenStorage refreshTokenStorage, PribedexPortalSettings pribedexPortalSettings)
        {
            this.refreshTokenStorage = refreshTokenStorage;
            this.pribedexPortalSettings = pribedexPortalSettings;
        }

        /// <summary>
        /// Returns null on every failure path and never throws: no stored token, an error result
        /// from the token endpoint, or any exception. A caller can therefore treat null as a cue to
        /// fall back to interactive login.
        /// </summary>
        public async Task<CommonLoginResult?> SilentLoginAsync()
        {
            IoC.Logger.Info("Auth0ClientService.SilentLoginAsync: Attempting silent login.");
            try
            {
                // 1. Load the stored refresh token.
                string refreshToken = refreshTokenStorage.LoadToken();
                if (string.IsNullOrEmpty(refreshToken))
                {
                    IoC.Logger.Info("Auth0ClientService.SilentLoginAsync: No refresh token was found.");
                    return null;
                }

                IoC.Logger.Info("Auth0ClientService.SilentLoginAsync: Found refresh token, attempting to refresh access token.");

                RefreshTokenResult refreshTokenResult = await GetClient().RefreshTokenAsync(refreshToken);
                if (refreshTokenResult.IsError)
                {
                    IoC.Logger.Info($"Auth0ClientService.SilentLoginAsync: Access token fetching came back with error: {refreshTokenResult.Error}, description: {refreshTokenResult.ErrorDescription}");
                    return null;
                }
                //Always update refreshToken because it could have changed and requires re-authentication if not
                string newRefreshToken = !string.IsNullOrEmpty(refreshTokenResult.RefreshToken) ? refreshTokenResult.RefreshToken : refreshToken;
                // If the server rotated the token, the new one is kept. If it returned an empty
                // RefreshToken, the old token is saved again, so the next silent login still has a
                // token to send.
                refreshTokenStorage.SaveToken(newRefreshToken);
                CommonLoginResult? result = new CommonLoginResult(refreshTokenResult.AccessToken, refreshTokenResult.RefreshToken, refreshTokenResult.IdentityToken);

                IoC.Logger.Info("Auth0ClientService.SilentLoginAsync: Token refresh successful.");
                return result;
            }
            catch (Exception ex)
            {
                // Log the reason silent login failed (network issues, expired token, library internals).
                IoC.Logger.Info($"Auth0ClientService.SilentLoginAsync: Exception during silent login: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Interactive login through the popup. GetExtraParameters adds prompt=login, so the server
        /// asks for credentials again even when it still has a session for the user.
        /// </summary>
        public async Task<CommonLoginResult?> LoginAsync(CancellationToken cancellationToken)
        {
            IoC.Logger.Info("Auth0ClientService.LoginAsync: Attempting login.");
            try
            {
                LoginResult result = await GetClient().LoginAsync(GetExtraParameters(), cancellationToken);

                if (result.IsError)
                {
                    IoC.Logger.Error($"Auth0ClientService.LoginAsync: Login with auth0 came back with error: {result.Error}, description: {result.ErrorDescription}");
                    return null;
                }

                // Reached only after a non-error result, so a failed popup login leaves the
                // previously stored token untouched.
                refreshTokenStorage.SaveToken(result.RefreshToken);
                CommonLoginResult? commonLoginResult = new CommonLoginResult(result.AccessToken,result.RefreshToken,result.IdentityToken);
                IoC.Logger.Info("Auth0ClientService.LoginAsync: Login successful.");
                return commonLoginResult;
            }
            catch (OperationCanceledException)
            {
                // Preserve the cancellation signal for callers.
                throw;
            }
            catch (InvalidOperationException)
            {
                // Preserve the inaccessible signal so callers can map it to Auth0LoginResult.InaccessibleLicenseSystem.
                throw;
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"Auth0ClientService.LoginAsync: Exception of type {ex.GetType()} during login: {ex.Message}");
                return null;
            }
        }

        public async Task LogoutAsync()
        {
            IoC.Logger.Info($"Auth0ClientService.LogoutAsync: attempting logout.");
            // The stored refresh token is cleared before the remote logout is awaited, so it is
            // gone even if that call then throws.
            Auth0Client client = GetClient();
            refreshTokenStorage.ClearRefreshToken();
            await client.LogoutAsync();
        }

        public async Task<string> GetTokenForAudienceAsync(string audience)
        {
            // Gets the token through a full login call that carries only the audience parameter.
            // Unlike LoginAsync, no prompt=login is added.
            LoginResult result = await GetClient().LoginAsync(new Dictionary<string, string> { { "audience", audience } });
            if (result.IsError)
            {
                // Throws rather than returning null; LoginAsync in AuthorizationManager turns this
                // into Failure.
                throw new Exception($"Authentication failed for audience '{audience}': {result.Error}");
            }
            return result.AccessToken;
        }

        /// <summary>
        /// Builds a new client with a new CustomBrowser on every call, so no client state is shared
        /// between methods. offline_access in the scope is the standard OIDC request for a refresh
        /// token, which the silent login path depends on.
        /// </summary>
        private Auth0Client GetClient()
        {
            return new Auth0Client(new Auth0ClientOptions
            {
                Browser = new CustomBrowser(),
                Domain = pribedexPortalSettings.Domain,
                ClientId = pribedexPortalSettings.ClientId,
                Scope = "openid profile email offline_access"
            });
        }
        /// <summary>
        /// Always includes prompt=login; audience is added only when the setting is non-empty. For
        /// example, a null Audience yields just { prompt: login }.
        /// </summary>
        private Dictionary<string, string> GetExtraParameters()
        {
            var parametersKey = "audience";
            Dictionary<string, string>? parameters = new Dictionary<string, string>
            {
                 { "prompt", "login" }
            };

            string? audience = pribedexPortalSettings.Audience;
            if (!string.IsNullOrEmpty(audience))
            {
                parameters.Add(parametersKey, audience);
            }
            return parameters;

        }
    }
}
