using Common.Interfaces.License;
using Common.Services.ProjectInformation;
using Domain.License;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace WebLicenseHandler.Services
{
    /// <summary>
    /// The web licence of the main program. The licence service program (WebLicenseServiceApp)
    /// signs the user in and hands out the licence bits; this class reaches it through the pipe
    /// client. Bind it as one instance for both ILicenseSystem and IUserLicenseSystem.
    /// </summary>
    public class WebLicenseSystem : BaseLicenseSystem, IUserLicenseSystem
    {
        private const string ServiceFileName = "WebLicenseServiceApp.exe";

        /// <summary>
        /// The tiers are tried as Flex tries them: full, education, then viewer.
        /// </summary>
        private static readonly List<LicenseType> LicenseTypes = new List<LicenseType> { LicenseType.Full, LicenseType.Educational, LicenseType.Viewer };

        private readonly IWebLicensePipeClient pipeClient;
        private readonly INoLicenseService noLicenseService;
        private readonly ILicenseLostSaveService licenseLostSaveService;

        public WebLicenseSystem(IWebLicensePipeClient pipeClient,
            INoLicenseService noLicenseService,
            ILicenseLostSaveService licenseLostSaveService,
            IDefaultProjectInformationRepository defaultProjectInformationRepository,
            ILicenseActivationNotifier licenseActivationNotifier) :
            base(defaultProjectInformationRepository, licenseActivationNotifier, noLicenseService)
        {
            this.pipeClient = pipeClient;
            this.noLicenseService = noLicenseService;
            this.licenseLostSaveService = licenseLostSaveService;

            // The pipe client reports a logout (from any client of the service) as an inactive
            // licence; the reservation goes with it, so the next checkout asks the service again.
            licenseActivationNotifier.LicenseChanged += (sender, args) =>
            {
                if (!args.IsActiveLicense)
                {
                    ReservedLicenseType = LicenseType.Unknown;
                }
            };
            pipeClient.LicenseLost += (sender, licenseBitType) => OnLicenseLost();
            pipeClient.ConnectionLost += (sender, args) => OnLicenseLost();
        }

        /// <summary>
        /// Signs in, then checks out the first tier the user has. A failed sign-in gets the
        /// no-licence retry dialog; retry signs in again.
        /// </summary>
        public override async Task<bool> InitAsync()
        {
            var loginResult = await LoginAsync();

            if (loginResult == Auth0LoginResult.AlreadyInProgress)
            {
                noLicenseService.ShowAlreadyLoggedInMessage();
                return false;
            }

            if (loginResult != Auth0LoginResult.Success)
            {
                if (noLicenseService.PromptUser(LicenseBitConsumptionResult.Failure, LicenseTypes, ReservedLicenseType == LicenseType.Unknown))
                {
                    return await InitAsync();
                }

                return false;
            }

            return await CheckoutLicenseAsync(LicenseTypes);
        }

        public override Task CloseAsync()
        {
            return pipeClient.Stop();
        }

        public async Task<Auth0LoginResult> LoginAsync()
        {
            if (!await StartPipeClientAsync())
            {
                return Auth0LoginResult.InaccessibleLicenseSystem;
            }

            return await pipeClient.RequestLoginAsync();
        }

        public Task LogoutAsync()
        {
            return pipeClient.RequestLogoutAsync();
        }

        protected override async Task<LicenseBitConsumptionResult> ConsumeLicenseBit(LicenseType licenseType)
        {
            if (!await StartPipeClientAsync())
            {
                return LicenseBitConsumptionResult.Failure;
            }

            return await pipeClient.ConsumeLicenseBitAsync(licenseType);
        }

        /// <summary>
        /// The licence service ends when its last client leaves, so when no pipe answers it is
        /// started from the program's folder (on Windows, where it runs) and the client connects
        /// again.
        /// </summary>
        private async Task<bool> StartPipeClientAsync()
        {
            if (await pipeClient.StartAsync())
            {
                return true;
            }

            var servicePath = Path.Combine(AppContext.BaseDirectory, ServiceFileName);
            if (!OperatingSystem.IsWindows() || !File.Exists(servicePath))
            {
                return false;
            }

            Process.Start(servicePath);
            return await pipeClient.StartAsync();
        }

        /// <summary>
        /// The service lost the licence bit or the connection to it: nothing is reserved any more,
        /// the listeners are told, and the user is asked to save the open file before the program
        /// closes. With nothing reserved nothing is lost (the client may report one loss twice).
        /// </summary>
        private async void OnLicenseLost()
        {
            if (ReservedLicenseType == LicenseType.Unknown)
            {
                return;
            }

            ReservedLicenseType = LicenseType.Unknown;
            licenseActivationNotifier.NotifyLicenseChanged(CreateDefaultLicenseActivationEventArgs());
            await licenseLostSaveService.PromptUser();
        }
    }
}
