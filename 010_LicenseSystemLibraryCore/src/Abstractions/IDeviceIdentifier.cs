using System.Net.NetworkInformation;

namespace LicenseSystemLibrary.Core.Abstractions;

/// <summary>
/// Supplies the device identifier used when identifying this client.
/// </summary>
public interface IDeviceIdentifier
{
    /// <summary>
    /// Returns the device identifier.
    /// </summary>
    string GetDeviceId();
}
