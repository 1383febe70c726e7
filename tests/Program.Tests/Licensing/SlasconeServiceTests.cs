using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using LicenseSystemLibrary.Core.Models;
using LicenseSystemLibrary.Desktop;
using LicenseSystemLibrary.Desktop.Services;
using Xunit;

namespace Program.Tests.Licensing
{
    /// <summary>
    /// The Slascone licence manager wired the way the licence service wires it
    /// (RegisterLicenseSystemLibrary), against the Slascone stand-in, which refuses everything.
    /// </summary>
    public class SlasconeServiceTests
    {
        private static ISlasconeService CreateService()
        {
            var builder = new ContainerBuilder();
            builder.RegisterLicenseSystemLibrary(new SlasconeSettings
            {
                ApiBaseUrl = "https://licensing.invalid",
                IsvId = Guid.NewGuid(),
                ProductId = Guid.NewGuid(),
                AppDataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())
            });
            return builder.Build().Resolve<ISlasconeService>();
        }

        [Fact]
        public async Task LicenseBitCheckReportsNoLicenseForTheUser()
        {
            var result = await CreateService().CheckLicense("user-1", new[] { "WelveTia" });

            // 404 is what the web licence service reads as "no licence for the user".
            Assert.Equal(404, result.StatusCode);
            Assert.Empty(result.Limitations);
        }

        [Fact]
        public async Task AcquiringALicenseGivesNoValidLicense()
        {
            var service = CreateService();

            var result = await service.AcquireLicenseAsync("user-1", new string[0], new[] { "WelveTia" });

            Assert.NotEqual(LicenseStatus.Valid, result.Status);
            Assert.Null(result.LicenseInfo);
            Assert.NotEqual(LicenseStatus.Valid, service.GetCurrentStatus("user-1"));
        }

        [Fact]
        public void NoOfflineLicenseIsAccepted()
        {
            var result = CreateService().VerifyOfflineLicense();

            Assert.NotEqual(200, result.StatusCode);
            Assert.Null(result.LicenseInfo);
        }
    }
}
