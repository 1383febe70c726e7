/*
 * Builds the license schema service from the settings received at login and hands it to the shared
 * license service. InitializeAsync opens a child Autofac scope holding those settings plus the
 * library's registrations, resolves the service from that scope, and sets the flag
 * AuthorizationManager checks to avoid repeat initialization.
 */
using Autofac;
using LicenseSystemLibrary.Desktop;
using LicenseSystemLibrary.Desktop.Models;
using LicenseSystemLibrary.Desktop.Services;
using System;
using System.Threading.Tasks;

namespace WebLicenseHandler.Services
{
    public class LicenseInitializerService : ILicenseInitializerService
    {
        private readonly ILifetimeScope container;
        private readonly ILicenseService licenseService;

        public bool IsLicenseServiceInitialized { get; private set; }

        public LicenseInitializerService(ILifetimeScope container, ILicenseService licenseService)
        {
            this.container = container;
            this.licenseService = licenseService;
        }

        public async Task InitializeAsync(SlasconeSettings licenseSettings)
        {
            var licenseSchemaService = container.BeginLifetimeScope(child =>
            {
                // Registering the settings in the child scope means components resolved from it
                // receive this instance rather than any instance from the parent container.
                child.RegisterInstance(licenseSettings).As<SlasconeSettings>().SingleInstance();
                child.RegisterLicenseSystemLibrary(licenseSettings);
            }).Resolve<ISlasconeService>();

            licenseService.SetSlasconeService(licenseSchemaService);
            // Set only after SetSlasconeService returns, so a throw leaves the flag false and the
            // next login tries again.
            IsLicenseServiceInitialized = true;

            //Nothing to await here; avoids CS1998
            await Task.CompletedTask;
        }
    }
}
