/*
 * Base for client managers that resolves which client id to use and asks the service whether that
 * client has an activated assignment on a license. If no id is supplied, the device identifier's
 * id is used. Activation itself is left to subclasses through EnsureClientIsActivated.
 */
using Microsoft.Extensions.Logging;
using Slascone.Client;
using LicenseSystemLibrary.Core.Abstractions;
using System;
using System.Linq;
using System.Threading.Tasks;


namespace LicenseSystemLibrary.Core.Services;

public abstract class ClientManagerBase : IClientManager
{
    protected ClientManagerBase(ISlasconeClientWrapper slasconeClient, Guid productId, ILogger logger, IDeviceIdentifier deviceIdentifier)
    {
        _slasconeClient = slasconeClient;
        _productId = productId;
        _logger = logger;
        _deviceIdentifier = deviceIdentifier;
    }

    /// <summary>
    /// A null or empty clientId falls back to GetClientId, which subclasses may override; any
    /// non-empty value is returned unchanged.
    /// </summary>
    public string EnsureClientId(string clientId)
    {
        if (!string.IsNullOrEmpty(clientId))
        {
            return clientId;
        }

        return GetClientId();
    }

    protected readonly ISlasconeClientWrapper _slasconeClient;
    protected readonly Guid _productId;
    protected readonly ILogger _logger;
    protected readonly IDeviceIdentifier _deviceIdentifier;

    /// <inheritdoc cref="IClientManager.EnsureClientIsActivated"/>
    public abstract Task<Guid> EnsureClientIsActivated(LicenseDto licenseToUse, string clientId);

    /// <summary>
    /// check if client is activated
    /// </summary>
    /// <param name="licenseId"></param>
    /// <param name="clientId"></param>
    /// <returns></returns>
    protected async Task<Guid?> IsClientActivated(Guid licenseId, string clientId)
    {
        var resGetLicenseAssignments = await _slasconeClient.GetLicenseAssignmentsAsync(licenseId)
            .ConfigureAwait(false);
        // Client ids are compared ignoring case, and only activated assignments count. A
        // deactivated assignment for the same client is skipped, and if several match, the first
        // one wins.
        var assignment =
            resGetLicenseAssignments.Result.FirstOrDefault(assignment =>
                string.Equals(assignment.Client_id, clientId, StringComparison.OrdinalIgnoreCase) && assignment.Activated);
        // Yields the matching assignment's token key, or null when no activated assignment exists
        // for this client.
        return assignment?.Token_key;
    }

    public virtual string GetClientId()
    {
        var clientId = _deviceIdentifier.GetDeviceId();
        return clientId;
    }
}
