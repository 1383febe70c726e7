/*
 * Contract for fetching a user's licenses and picking out their features and limitations. The Has
 * checks return bools, the lookups return lists, and GetLicense may yield null.
 */
using LicenseSystemLibrary.Core.Models;
using Slascone.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Core.Services;

public interface ILicenseManager
{
    /// <summary>
    /// The bool selects user provisioning. The overload below takes the required names bundled in
    /// one Entitlements object instead.
    /// </summary>
    Task<LicenseDto?> GetLicense(string userId, ICollection<string> entitlements, bool userProvisioning);

    /// <summary>
    /// Fetches a license for <paramref name="userId"/> that satisfies the given entitlements.
    /// </summary>
    Task<LicenseDto?> GetLicense(string userId, Entitlements entitlements);
    Task<ICollection<LicenseDto>?> GetLicenses(string userId, Guid productId);
    Task<ICollection<LicenseDto>?> GetAllLicenses(string userId);
    List<LicenseLimitationDto> GetLicenseLimitations(LicenseDto license, ICollection<string> limitations);
    List<LicenseLimitationDto> GetLicenseLimitationsNoConcurrency(LicenseDto license, ICollection<string> limitations);
    List<LicenseFeatureDto> GetLicenseFeatures(LicenseDto license, ICollection<string> features);
    bool LicenseHasFeatures(LicenseDto license, ICollection<string> features);
    bool LicenseHasLimitations(LicenseDto license, ICollection<string> limitations);
    /// <summary>
    /// The only awaited check. The user id may be null.
    /// </summary>
    Task<bool> AreSeatsAvailable(LicenseDto license, ICollection<LicenseLimitationDto> licenseLimitations, string? userId);
    /// <summary>
    /// Mirrors IHeartbeatManager.CreateErrorResult but returns a feature-check result instead.
    /// </summary>
    FeatureCheckResultDto CreateErrorResult(int statusCode, string message);
}
