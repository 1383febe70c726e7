using System.Collections.Generic;
using System.Threading.Tasks;
using Common.InversionOfControl.Base;
using Domain.License;
using FlexLicenseHandler;
using Common.Services.Settings;
using PREFAB;
using Program.Tests.Start;
using Xunit;

namespace Program.Tests.WebLicense
{
    /// <summary>
    /// The Flex licence at the start, against the checkout stand-in, which never grants.
    /// </summary>
    [Collection("IoC")]
    public class FlexLicenseSystemTests
    {
        /// <summary>
        /// Answers the no-licence retry dialog in place of the user: retry once, then close.
        /// </summary>
        private class RetryOnceNoLicenseService : INoLicenseService
        {
            public readonly List<(LicenseBitConsumptionResult Result, bool CloseNeeded)> Prompts = new();

            public bool PromptUser(LicenseBitConsumptionResult result, List<LicenseType> licenseTypes, bool isImport)
            {
                Prompts.Add((result, isImport));
                return Prompts.Count == 1;
            }

            public void ShowAlreadyLoggedInMessage()
            {
            }
        }

        [Fact]
        public async Task NoCheckoutReachesTheRetryDialogAndGivesNoLicence()
        {
            var noLicenseService = new RetryOnceNoLicenseService();
            TheProgram.Start();
            IoC.Kernel.Rebind<INoLicenseService>().ToConstant(noLicenseService);
            CompositionRoot.BindLicenseSystem(LicenseSystemType.Flex);
            var licenseSystem = IoC.Get<ILicenseSystemAccessor>().Current;
            Assert.IsType<FlexLicenseSystem>(licenseSystem);

            Assert.False(await licenseSystem.InitAsync());

            // Each tier was refused; the user's retry checked out again and was refused again.
            Assert.Equal(new[] { (LicenseBitConsumptionResult.NoLicenseGeneral, true), (LicenseBitConsumptionResult.NoLicenseGeneral, true) }, noLicenseService.Prompts);
            Assert.False(await licenseSystem.HasActiveLicenseAsync());
        }
    }
}
