/*
 * Contract for opening and closing license sessions for a user and client. ClearSession works per
 * user or per license.
 */
using LicenseSystemLibrary.Core.Models;
using Slascone.Client;
using System;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Core.Services;

public interface ISessionManager
{
    Task<SessionStatusDto> SetSession(LicenseDto? license, string clientId, string userId, Guid tokenKey);
    Task CloseSessionAsync(LicenseDto? license, string clientId, string userId, Guid tokenKey);
    void ClearSession(string userId);
    void ClearSession(string userId, Guid licenseId);
}
