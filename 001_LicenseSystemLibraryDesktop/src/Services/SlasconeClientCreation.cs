/*
 * Builds a configured Slascone V2 client from SlasconeSettings. It creates the client from the
 * base URL, ISV id and provisioning key, sets its app data folder, and then installs the signature
 * public key and validation mode before returning it.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using LicenseSystemLibrary.Core.Services;
using LicenseSystemLibrary.Core.Models;
using Slascone.Client;
using Slascone.Client.Interfaces;

namespace LicenseSystemLibrary.Desktop.Services
{
    public class SlasconeClientCreation : ISlasconeClientCreation
    {
        private readonly SlasconeSettings _slasconeSettings;
        private readonly ILogger<SlasconeClientCreation> _logger;

        public SlasconeClientCreation(
            SlasconeSettings slasconeSettings,
            ILogger<SlasconeClientCreation>? logger = null)
        {
            _slasconeSettings = slasconeSettings;
            _logger = logger ?? NullLogger<SlasconeClientCreation>.Instance;
        }

        public ISlasconeClientV2 CreateSlasconeClient()
        {
            var baseUrl = _slasconeSettings.ApiBaseUrl;
            var isvId = _slasconeSettings.IsvId;
            var provisioningKey = _slasconeSettings.ProvisioningKey;
            // When no folder is configured, the current user's ApplicationData folder is used.
            var appDataFolder = _slasconeSettings.AppDataFolder ?? System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            // Only the base URL and ISV id are logged; the provisioning key is not.
            _logger.LogInformation("Creating Slascone client (BaseUrl={BaseUrl}, IsvId={IsvId})", baseUrl, isvId);
            _logger.LogDebug("Slascone client AppDataFolder={AppDataFolder}", appDataFolder);

            var slasconeClient = SlasconeClientV2Factory.BuildClient(baseUrl, isvId, provisioningKey);
            slasconeClient.SetAppDataFolder(appDataFolder);

            return SetSignatureValidation(slasconeClient);
        }

        private ISlasconeClientV2 SetSignatureValidation(ISlasconeClientV2 slasconeClient)
        {
            // The public key goes to the client as an RSAKeyValue XML document, with Modulus and
            // Exponent inserted unchanged from settings.
            var xmlString =
                @$"<RSAKeyValue>
      <Modulus>{_slasconeSettings.Modulus}</Modulus>
      <Exponent>{_slasconeSettings.Exponent}</Exponent>
</RSAKeyValue>";
            slasconeClient.SetSignaturePublicKeyXml(xmlString);
            slasconeClient.SetSignatureValidationMode(2);
            return slasconeClient;
        }
    }
}
