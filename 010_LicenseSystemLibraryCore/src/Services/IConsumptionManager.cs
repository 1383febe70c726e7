/*
 * Tracks limitation results per user and rolls back a user's consumptions for an edition,
 * returning every API response.
 */
using LicenseSystemLibrary.Core.Models;
using Slascone.Client;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Core.Services;

public interface IConsumptionManager
{
    void AddConsumption(string userId, ICollection<LimitationResult> consumptions);
    ICollection<LimitationResult> GetConsumptions(string userId);
    /// <summary>
    /// Removal takes only the results themselves, with no user id.
    /// </summary>
    void RemoveConsumptions(ICollection<LimitationResult> consumptions);
    /// <summary>
    /// The only member here that accepts a cancellation token.
    /// </summary>
    Task<ICollection<ApiResponse<ConsumptionDto>>> RollbackUserConsumptions(string userId, string editionName, CancellationToken token);
}
