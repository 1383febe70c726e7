/*
 * Declares a client that connects with StartAsync, then asks for login, license-bit consumption
 * and logout, ends with Stop, and reports lost licenses, consumed bits and a dropped connection
 * through events.
 */
using Common.InversionOfControl.Base;
using Domain.License;
using System;
using System.Threading.Tasks;

namespace WebLicenseHandler.Services
{
    public interface IWebLicensePipeClient
    {
        event EventHandler<string> LicenseLost;

        event EventHandler<string> LicenseBitConsumed;

        event EventHandler ConnectionLost;

        bool IsConnected {get;}
        
        Task<bool> StartAsync();

        Task<Auth0LoginResult> RequestLoginAsync();

        Task<LicenseBitConsumptionResult> ConsumeLicenseBitAsync(LicenseType license);

        Task RequestLogoutAsync();

        Task Stop();
    }
}
