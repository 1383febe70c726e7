using Slascone.Client.Interfaces;

namespace LicenseSystemLibrary.Core.Services;

/// <summary>
/// Factory so that SDK client construction can be swapped.
/// </summary>
public interface ISlasconeClientCreation
{
    // Creates an SDK client.
    ISlasconeClientV2 CreateSlasconeClient();
}
