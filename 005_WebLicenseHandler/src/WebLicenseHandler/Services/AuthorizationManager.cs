/*
 * Runs the full sign-in sequence and decides whether the app ends up logged in and licensed.
 * LoginAsync tries a silent refresh first and opens the popup only when that returns null. It then
 * stores the access token on the shared auth object, optionally fetches a second token for the
 * portal-data audience, initializes the license service from settings fetched with the access
 * token, and sets the user with a company name from the organisation lookup. Exceptions map to
 * results: InvalidOperationException gives InaccessibleLicenseSystem, anything else gives Failure.
 * LogoutAsync ends the remote session before clearing local auth state.
 */
using Auth0.OidcClient;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Domain.License;
using LicenseSystemLibrary.Desktop.Models;
using System;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;
using WebLicenseHandler.Models;

namespace WebLicenseHandler.Services;

public class AuthorizationManager : IAuthorizationManager
{
    private readonly IAuthorizationClientService authorizationClientService;
    private readonly IAuth auth;
    private readonly ILsssService lsssService;
    private readonly ILicenseInitializerService licenseInitializerService;
    private readonly IOrganizationApiService organizationApiService;

    public AuthorizationManager(IAuthorizationClientService authorizationClientService,
        IAuth auth,
        ILsssService lsssService,
        ILicenseInitializerService licenseInitializerService,
        IOrganizationApiService organizationApiService)
    {
        this.authorizationClientService = authorizationClientService;
        this.auth = auth;
        this.lsssService = lsssService;
        this.licenseInitializerService = licenseInitializerService;
        this.organizationApiService = organizationApiService;
    }

    /// <summary>
    /// Order matters here. auth.AccessToken must be set before GetLsssDataAsync reads it, and
    /// portalDataToken is fetched before the license step so the later organisation lookup can
    /// reuse it.
    /// </summary>
    public async Task<Auth0LoginResult> LoginAsync()
    {
        IoC.Logger.Info("AuthorizationManager.LoginAsync: Starting login process.");

        using CancellationTokenSource cancellationToken = new CancellationTokenSource();

        try
        {
            IoC.Logger.Info("AuthorizationManager.LoginAsync: Attempting silent login.");
            CommonLoginResult? loginResult = await authorizationClientService.SilentLoginAsync();

            if (loginResult == null)
            {
                IoC.Logger.Info("AuthorizationManager.LoginAsync: SilentLogin unsuccessful.");
                IoC.Logger.Info("AuthorizationManager.LoginAsync: Attempting popup window login.");
                loginResult = await authorizationClientService.LoginAsync(cancellationToken.Token);
            }

            // Null here means the popup login also returned null after the silent login had
            // failed.
            if (loginResult == null)
            {
                IoC.Logger.Error($"AuthorizationManager.LoginAsync: Unexpected failure.");
                return Auth0LoginResult.Failure;
            }

            auth.AccessToken = loginResult.AccessToken;

            // Fetch portal-data token once; reused for the organisation lookup below.
            string portalDataAudience = ConfigurationManager.AppSettings!["portalDataAudience"];
            string portalDataToken = string.Empty;
            // With no portalDataAudience configured, the extra token is skipped and
            // portalDataToken stays empty. That later skips the organisation lookup, so the user
            // is set with an empty company name.
            if (!portalDataAudience.IsNullOrEmpty())
            {
                portalDataToken = await authorizationClientService.GetTokenForAudienceAsync(portalDataAudience);
                // An empty token only logs. An error result never reaches this check, because
                // GetTokenForAudienceAsync throws instead and the outer catch returns Failure.
                if (string.IsNullOrEmpty(portalDataToken))
                {
                    IoC.Logger.Error("AuthorizationManager.LoginAsync: Failed to obtain portal-data token.");
                }
            }

            //Initialize the LicenseService, or do nothing if already initialized (e.g. silent login).
            SlasconeSettings? licenseSettings = await lsssService.GetLsssDataAsync(auth.AccessToken);
            // Initialization runs only while the initializer's flag is unset; null settings skip
            // it without failing the login.
            if (licenseSettings != null && !licenseInitializerService.IsLicenseServiceInitialized)
            {
                await licenseInitializerService.InitializeAsync(licenseSettings);
            }

            // Look up the company name via the portal data API using the token retrieved above.
            try
            {
                string companyName = string.Empty;
                if (!portalDataToken.IsNullOrEmpty())
                {
                    UserOrganization? myOrg = await organizationApiService.GetMyOrganizationAsync(portalDataToken);
                    if (myOrg == null)
                    {
                        IoC.Logger.Error($"AuthorizationManager.LoginAsync: No organisation found for the current user.");
                    }
                    else
                    {
                        companyName = myOrg.OrganizationName;
                    }
                }
                // SetUser sits inside the inner try. If the lookup throws, the exception is logged
                // and login continues, but SetUser is not called.
                auth.SetUser(loginResult.IdentityToken, companyName);
            }
            catch (Exception exception)
            {
                //Should not throw an exception if this fails.
                IoC.Logger.Error($"AuthorizationManager.LoginAsync: Organisation lookup failed: {exception.Message}");
            }

            IoC.Logger.Info("AuthorizationManager.LoginAsync: Login process completed successfully.");
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            // Caught only when this method's own source was cancelled; any other
            // OperationCanceledException falls through to the general catch.
            IoC.Logger.Error("AuthorizationManager.LoginAsync: Login cancelled.");
            return Auth0LoginResult.Failure;
        }
        catch (InvalidOperationException exception)
        {
            IoC.Logger.Error($"AuthorizationManager.LoginAsync: login was inaccessible. Probably due to network issues. Exception message: {exception.Message}");
            // Reached from the InvalidOperationException rethrown by the popup login, or from one
            // thrown by any later step outside the inner try.
            return Auth0LoginResult.InaccessibleLicenseSystem;
        }
        catch (Exception ex)
        {
            IoC.Logger.Error($"AuthorizationManager.LoginAsync: Exception during of type login: {ex.Message}");
            // Exceptions from token, license or portal-data calls outside the inner try end the
            // whole login as Failure.
            return Auth0LoginResult.Failure;
        }

        // Success is returned even when the portal-data token or the organisation lookup failed,
        // because those steps only log.
        return Auth0LoginResult.Success;
    }

    /// <summary>
    /// The remote logout runs first; if it throws, auth.Logout is not reached and the local auth
    /// state remains.
    /// </summary>
    public async Task LogoutAsync()
    {
        await authorizationClientService.LogoutAsync();
        auth.Logout();
    }
}
