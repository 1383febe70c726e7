/*
 * Activates a client against a license and returns the token key for that activation. An existing
 * activation is looked up first through the base class, and no activation request is sent when one
 * is found. Otherwise the request carries the product id, the license id as key, the client id and
 * the running software version. A 409 response with error id 1003 becomes
 * InvalidSoftwareVersionException. Any other 409, or a response without a token, becomes
 * LicenseNotActiveException. The shorter constructor supplies a WindowsDeviceIdentifier with a
 * null logger.
 */
namespace LicenseSystemLibrary.Desktop.Services;

using System;
using System.Threading.Tasks;
using Slascone.Client;
using Core;
using Core.Abstractions;
using Core.Infrastructure;
using Core.Models;
using Core.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

public class ClientManager : ClientManagerBase
{

    private readonly IEnvironmentInfo _environmentInfo;

    public ClientManager(ISlasconeClientWrapper slasconeClient, SlasconeSettings settings,
        ILogger<ClientManager> logger, IEnvironmentInfo environmentInfo)
        : this(slasconeClient, settings, logger, environmentInfo,
            new WindowsDeviceIdentifier(NullLogger<WindowsDeviceIdentifier>.Instance))
    {
    }

    public ClientManager(ISlasconeClientWrapper slasconeClient, SlasconeSettings settings,
        ILogger<ClientManager> logger, IEnvironmentInfo environmentInfo, IDeviceIdentifier deviceIdentifier)
        : base(slasconeClient, settings.ProductId, logger, deviceIdentifier)
    {
        _environmentInfo = environmentInfo;
    }


    public override async Task<Guid> EnsureClientIsActivated(LicenseDto licenseToUse, string clientId)
    {
        var licenseId = licenseToUse.Id;
        // A non-null result is the token of an earlier activation and is returned unchanged.
        var existingToken = await IsClientActivated(licenseId, clientId).ConfigureAwait(false);
        if (existingToken != null)
        {
            _logger.LogInformation("Client {ClientId} already activated for license {LicenseId}", clientId, licenseId);
            return existingToken.Value;
        }

        var activateClientDto = new ActivateClientDto
        {
            Product_id = _productId,
            License_key = licenseId.ToString(),
            Client_id = clientId,
            Software_version = _environmentInfo.SoftwareVersion
        };
        var response = await _slasconeClient
            .ActivateLicenseAsync(activateClientDto).ConfigureAwait(false);

        // The 1003 case is tested before the general 409 check below, so it takes precedence; a
        // 409 with any other or no error id falls through.
        if (response.StatusCode.Equals(409))
        {
            if (response.Error?.Id == 1003)
            {
                throw new InvalidSoftwareVersionException(response.Error.Message, response.StatusCode,
                    response.Error.Id);
            }
        }

        if (response.StatusCode.Equals(409))
            throw new LicenseNotActiveException(response.BuildErrorMessage("License activation"),
                response.StatusCode, response.GetSlasconeErrorId());
        // This also covers any non-409 failure, so the method either returns a real token or
        // throws.
        var token = response.Result?.Token_key;
        if (token == null)
            throw new LicenseNotActiveException(response.BuildErrorMessage("License activation"), response.StatusCode,
                response.GetSlasconeErrorId());
        _logger.LogInformation("Client {ClientId} newly activated for license {LicenseId}", clientId, licenseId);
        // The null-forgiving operators rest on the token check just above.
        return response.Result!.Token_key!.Value;
    }
}
