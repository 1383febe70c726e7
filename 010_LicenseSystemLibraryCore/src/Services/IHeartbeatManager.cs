using LicenseSystemLibrary.Core.Models;
using Slascone.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Core.Services;

/// <summary>
/// Contract for sending license, consumption and usage heartbeats, consuming concurrency
/// limitations and rolling consumptions back. Most members take the caller's client id and token
/// key.
/// </summary>
public interface IHeartbeatManager
{
    Task<LicenseInfoDto> AddHeartbeat(string userId, string clientId, Guid tokenKey);
    Task<LimitationConsumptionResultDto> CreateConsumption(string userId, ICollection<LicenseLimitationDto> licenseLimitations, string clientId, Guid tokenKey);
    Task<ApiResponse<ICollection<ConsumptionDto>>> CreateConsumptionHeartbeat(string userId, LicenseLimitationDto limitation, int amount, string clientId, Guid tokenKey);
    Task<ConsumptionDto> ConsumeConcurrencyLimitation(LicenseDto license, string userId, string clientId, Guid tokenKey);
    /// <summary>
    /// Synchronous and keyed by user and token, unlike CreateUsageHeartbeat below, which is awaited
    /// and takes only a feature name and client id.
    /// </summary>
    void AddUsageHeartbeat(string featureName, string clientId, string userId, Guid tokenKey);
    Task CreateUsageHeartbeat(string featureName, string clientId);
    /// <summary>
    /// A null transaction id is allowed.
    /// </summary>
    Task<RollbackResultDto> RollbackConsumption(Guid limitationId, Guid? transactionId);
    /// <summary>
    /// Builds a failure result directly, without awaiting anything.
    /// </summary>
    LimitationConsumptionResultDto CreateErrorResult(int statusCode, string message);
}
