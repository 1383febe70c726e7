/*
 * Base for heartbeat managers that sends license and consumption heartbeats through the client
 * wrapper and shapes the responses into result DTOs. CreateConsumption consumes one unit of every
 * limitation the user has no transaction on yet, in a single request. It then merges the new
 * transaction ids with the ones the user already held. Service failures are turned into
 * LicenseSystemException subclasses carrying status and error id, so the consumption methods only
 * return 200 responses. Usage heartbeats are left to subclasses.
 */
using Microsoft.Extensions.Logging;
using Slascone.Client;
using LicenseSystemLibrary.Core.Abstractions;
using LicenseSystemLibrary.Core.Infrastructure;
using LicenseSystemLibrary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Core.Services;

public abstract class HeartbeatManagerBase : IHeartbeatManager
{
    protected readonly ISlasconeClientWrapper _slasconeClient;
    protected readonly Guid _productId;
    protected readonly ILogger _logger;
    protected readonly ISystemClock _clock;
    protected readonly IEnvironmentInfo _env;

    protected HeartbeatManagerBase(ISlasconeClientWrapper slasconeClient, Guid productId, ILogger logger, ISystemClock clock, IEnvironmentInfo environmentInfo)
    {
        _slasconeClient = slasconeClient;
        _productId = productId;
        _logger = logger;
        _clock = clock;
        _env = environmentInfo;
    }

    public abstract void AddUsageHeartbeat(string featureName, string clientId, string userId, Guid tokenKey);

    public abstract Task CreateUsageHeartbeat(string featureName, string clientId);

    public async Task<LimitationConsumptionResultDto> CreateConsumption(
        string userId,
        ICollection<LicenseLimitationDto> licenseLimitations,
        string clientId,
        Guid tokenKey)
    {

        var consumptionHeartbeatResponse = await CreateConsumptionHeartbeats(userId, licenseLimitations, clientId, tokenKey).ConfigureAwait(false);
        return CreateLimitationConsumptionResult(consumptionHeartbeatResponse, licenseLimitations);
    }

    protected async Task<ApiResponse<ICollection<ConsumptionDto>>> CreateConsumptionHeartbeats(string userId, ICollection<LicenseLimitationDto> licenseLimitations, string clientId, Guid tokenKey)
    {
        // A limitation that already has a transaction id is treated as consumed for this user and
        // is not sent again.
        var limitationsPendingConsumption = licenseLimitations
            .Where(lf => lf.Current_user_transaction_id == null)
            .ToList();

        // With nothing pending, no request is made. The synthetic 200 has a null Result, which
        // CreateLimitationConsumptionResult turns into an empty list.
        if (limitationsPendingConsumption.Count == 0)
        {
            return new ApiResponse<ICollection<ConsumptionDto>>
            {
                Error = null,
                Message = "No consumptions required",
                StatusCode = 200,
                Result = null
            };
        }

        var consumptionHeartbeats = new FullConsumptionHeartbeatDto
        {
            Client_id = clientId,
            Token_key = tokenKey,
            Consumption_heartbeat = []
        };

        foreach (var licenseLimitation in limitationsPendingConsumption)
        {
            // Each pending limitation consumes exactly 1 unit for this user, all in one request.
            consumptionHeartbeats.Consumption_heartbeat.Add(new ConsumptionHeartbeatValueDto
            {
                Limitation_id = licenseLimitation.Limitation_id,
                User_id = userId,
                Value = 1
            });
        }

        var response = await _slasconeClient
            .AddConsumptionHeartbeatAsync(consumptionHeartbeats)
            .ConfigureAwait(false);

        // Any non-200 response throws, so a returned response always has status 200.
        if (response.StatusCode != 200)
        {
            throw new ConsumptionHeartbeatException(
                response.BuildErrorMessage("Consumption heartbeat"), response.StatusCode, response.GetSlasconeErrorId());
        }

        // A 200 response with any entry lacking a transaction id is treated as a reached limit.
        // The exception reports 409 with no error id, even though the service answered 200.
        if (response.Result?.Any(c => c.Transaction_id == null) == true)
        {
            throw new ConsumptionHeartbeatException(
                $"Limit reached for at least one limitation. Status code: {409}.", 409);
        }

        return response;
    }

    public async Task<ApiResponse<ICollection<ConsumptionDto>>> CreateConsumptionHeartbeat(string userId, LicenseLimitationDto limitation, int amount, string clientId, Guid tokenKey)
    {
        // Consumes a caller-chosen amount of one limitation, unlike CreateConsumptionHeartbeats,
        // which consumes 1 of each pending limitation.
        var consumptionHeartbeat = new FullConsumptionHeartbeatDto
        {
            Client_id = clientId,
            Consumption_heartbeat =
            [
                new ConsumptionHeartbeatValueDto
                {
                    Limitation_id = limitation.Limitation_id,
                    User_id = userId,
                    Value = amount
                }
            ],
            Token_key = tokenKey
        };

        var response = await _slasconeClient
            .AddConsumptionHeartbeatAsync(consumptionHeartbeat)
            .ConfigureAwait(false);

        if (response.StatusCode != 200)
        {
            throw new ConsumptionHeartbeatException(
                response.BuildErrorMessage("Consumption heartbeat"), response.StatusCode, response.GetSlasconeErrorId());
        }

        var consumption = response.Result?.FirstOrDefault();
        // A 200 with an empty or null result is treated as a failure rather than returned.
        if (consumption == null)
        {
            throw new ConsumptionHeartbeatException(
                "Consumption heartbeat succeeded but returned no result.", response.StatusCode);
        }

        // A null transaction id means the amount was not granted; the message includes the
        // attempted amount and the Remaining value the service returned.
        if (consumption.Transaction_id == null)
        {
            throw new ConsumptionHeartbeatException(
                $"Limit reached for {limitation.Limitation_name}. " +
                $"Attempted: {amount}, Remaining: {consumption.Remaining}",
                response.StatusCode);
        }

        return response;
    }

    protected static LimitationConsumptionResultDto CreateLimitationConsumptionResult(
        ApiResponse<ICollection<ConsumptionDto>> consumptionHeartbeatResponse, ICollection<LicenseLimitationDto> licenseLimitations)
    {
        // For a 409, the error's message is used; otherwise the response message is used. When
        // called from CreateConsumption the status is always 200, so the later branch decides the
        // message.
        var message = consumptionHeartbeatResponse.StatusCode == 409
            ? consumptionHeartbeatResponse.Error?.Message
            : consumptionHeartbeatResponse.Message;
        var consumptions = consumptionHeartbeatResponse.Result ?? [];
        var statusCode = consumptionHeartbeatResponse.StatusCode;

        var limitationConsumptions = new List<LimitationConsumption>();

        foreach (var feature in licenseLimitations)
        {
            // An existing transaction id wins. Otherwise the first returned consumption with the
            // same Limitation_id supplies it, or it stays null. Example: L1 already has T1 and the
            // response maps L2 to T2, giving L1→T1 and L2→T2.
            var transaction_id = feature.Current_user_transaction_id ?? consumptions.FirstOrDefault(c => c.Limitation_id == feature.Limitation_id)?.Transaction_id;

            limitationConsumptions.Add(new LimitationConsumption
            {
                LimitationName = feature.Limitation_name,
                LimitationId = feature.Limitation_id,
                CurrentUserTransactionId = transaction_id
            });
        }

        // On 200 the message becomes the response message, or "Limitation consumed" if that is
        // null. The no-pending case therefore reports "No consumptions required".
        if (consumptionHeartbeatResponse.StatusCode == 200)
        {
            message = consumptionHeartbeatResponse.Message ?? "Limitation consumed";
        }

        return new LimitationConsumptionResultDto
        {
            LimitationConsumptions = limitationConsumptions,
            StatusCode = statusCode,
            Message = message
        };
    }

    /// <summary>
    /// used for entitlements with license type pool and limitation concurrency
    /// </summary>
    /// <param name="license"></param>
    /// <param name="userId"></param>
    /// <param name="clientId"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    public async Task<ConsumptionDto> ConsumeConcurrencyLimitation(LicenseDto license, string userId, string clientId, Guid tokenKey)
    {
        // Only licenses whose type name is exactly "Pool" are handled; any other or missing type
        // returns null without calling the service.
        if (license.License_type == null || license.License_type.Name != "Pool")
        {
            return null;
        }

        // The limitation name must match "Concurrent_Users" exactly. A Pool license without it
        // throws a plain Exception, not a LicenseSystemException.
        var limitation = license.License_limitations.FirstOrDefault(l => l.Limitation_name == "Concurrent_Users")
            ?? throw new Exception("License of type Pool does not have Concurrent_Users limitation.");

        // A user already holding a transaction is returned that transaction with Remaining null,
        // and no new unit is consumed.
        if (limitation.Current_user_transaction_id.HasValue)
        {
            return new ConsumptionDto
            {
                Limitation_id = limitation.Limitation_id,
                Transaction_id = limitation.Current_user_transaction_id,
                Remaining = null
            };
        }

        // create concurrency consumption
        var response = await CreateConsumptionHeartbeat(userId, limitation, 1, clientId, tokenKey).ConfigureAwait(false);
        // CreateConsumptionHeartbeat throws when no result or no transaction id comes back, so a
        // normal return here carries the new transaction.
        return response.Result?.FirstOrDefault();
    }

    public async Task<RollbackResultDto> RollbackConsumption(Guid limitationId, Guid? transactionId)
    {
        // The rollback request is cancelled after 60 seconds; the source is disposed when the
        // method returns.
        using var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(60));
        var token = cts.Token;
        // A null transactionId is sent as Guid.Empty.
        var response = await _slasconeClient.RollbackConsumptionHeartbeatAsync(new ConsumptionTransactionDto
        {
            Limitation_id = limitationId,
            Transaction_id = transactionId ?? Guid.Empty
        }, token).ConfigureAwait(false);

        // Same message rule as consumption results: the error's message for 409, the response
        // message otherwise. Non-200 statuses are returned rather than thrown.
        var message = response.StatusCode == 409
            ? response.Error?.Message
            : response.Message;

        return new RollbackResultDto
        {
            Consumption = response.Result,
            StatusCode = response.StatusCode,
            Message = message
        };
    }

    /// <summary>
    /// Builds a result with no consumptions, for callers that report a failure without contacting
    /// the service.
    /// </summary>
    public LimitationConsumptionResultDto CreateErrorResult(int statusCode, string message)
    {
        return new LimitationConsumptionResultDto
        {
            LimitationConsumptions = [],
            StatusCode = statusCode,
            Message = message,
        };
    }

    public virtual async Task<LicenseInfoDto> AddHeartbeat(string userId, string clientId, Guid tokenKey)
    {
        // Guid.Empty as tokenKey is sent as a null Token_key; user, client, version and operating
        // system are always included.
        var heartbeat = new AddHeartbeatDto
        {
            Product_id = _productId,
            Client_id = clientId,
            Software_version = _env.SoftwareVersion,
            Operating_system = _env.OperatingSystem,
            Token_key = tokenKey == Guid.Empty ? null : tokenKey,
            User_id = userId
        };

        var response = await _slasconeClient
            .AddHeartbeatAsync(heartbeat)
            .ConfigureAwait(false);

        // Every non-200 heartbeat response becomes LicenseNotActiveException, whatever the cause.
        if (response.StatusCode != 200)
        {
            throw new LicenseNotActiveException(
                response.BuildErrorMessage("License heartbeat"), response.StatusCode, response.GetSlasconeErrorId());
        }

        return response.Result;
    }
}
