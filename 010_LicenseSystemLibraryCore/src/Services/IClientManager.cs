/*
 * Contract for obtaining or ensuring a client id and activating that client against an optional
 * license, which yields a Guid.
 */
using LicenseSystemLibrary.Core.Models;
using Slascone.Client;
using System;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Core.Services;

public interface IClientManager
{
    string GetClientId();
    string EnsureClientId(string clientId = null);
    Task<Guid> EnsureClientIsActivated(LicenseDto? licenseToUse, string clientId);
}
