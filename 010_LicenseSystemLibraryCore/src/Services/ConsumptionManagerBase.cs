/*
 * Keeps an in-memory list of limitation consumptions per user and rolls them back through the
 * service. The dictionary is concurrent, and each user's List is used as its own lock object, so
 * every read or write of a list happens inside a lock on that same instance. Entries are
 * identified by LimitationId plus EditionName. Reads hand out copies. Rollback reads a user's
 * entries (optionally for one edition) and calls the rollback endpoint for each. It reports each
 * outcome to overridable hooks, then removes only the entries whose rollback returned 200.
 */
using Microsoft.Extensions.Logging;
using Slascone.Client;
using LicenseSystemLibrary.Core.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace LicenseSystemLibrary.Core.Services;

public abstract class ConsumptionManagerBase : IConsumptionManager
{
    protected readonly ISlasconeClientWrapper _slasconeClient;
    protected readonly ILogger _logger;
    /// <summary>
    /// User ids are compared ordinally, so "Alice" and "alice" are separate keys; edition filtering
    /// elsewhere, by contrast, ignores case.
    /// </summary>
    protected readonly ConcurrentDictionary<string, ICollection<LimitationResult>> _userConsumptions = new(StringComparer.Ordinal);

    protected ConsumptionManagerBase(ISlasconeClientWrapper slasconeClient, ILogger logger)
    {
        _slasconeClient = slasconeClient;
        _logger = logger;
    }

    // logged in users
    public void AddConsumption(string userId, ICollection<LimitationResult> consumptions)
    {
        // Get or create the list of consumptions for the specific user
        var userConsumptionList = _userConsumptions.GetOrAdd(userId, _ => new List<LimitationResult>());

        // The list instance itself is the lock; all other methods lock the same object before
        // touching it.
        lock (userConsumptionList)
        {
            // Add the consumptions to the user's list
            foreach (var consumption in consumptions)
            {
                // Check if a consumption with the same LimitationId and EditionName already exists
                if (!userConsumptionList.Any(c => c.LimitationId == consumption.LimitationId && c.EditionName == consumption.EditionName))
                {
                    // Entries whose LimitationId and EditionName (compared with ==) already exist
                    // are skipped and the existing entry is kept. Duplicates within the incoming
                    // collection are dropped too, because each check sees earlier additions.
                    userConsumptionList.Add(consumption);
                }
            }
        }
    }

    // for logged in (licensed) users
    public ICollection<LimitationResult> GetConsumptions(string userId)
    {
        // An unknown user gives an empty collection, never null.
        if (!_userConsumptions.TryGetValue(userId, out var consumptions))
        {
            // If the user ID is not found in the dictionary, return an empty list
            return [];
        }

        // Lock to ensure thread-safe access
        lock (consumptions)
        {
            // Create a copy of the list to prevent concurrent modifications
            var list = new List<LimitationResult>(consumptions.Count);
            // Copying under the lock means callers can enumerate the result while other threads
            // add or remove entries in the live list.
            list.AddRange(consumptions);
            consumptions = list;
        }

        // Now the returned copy can be safely accessed concurrently

        // Return the copy of the user's consumptions
        return consumptions;
    }


    public void RemoveConsumptions(ICollection<LimitationResult> consumptions)
    {
        // Keys are snapshotted with ToList; a user removed after the snapshot fails TryGetValue
        // and is skipped.
        foreach (var userId in _userConsumptions.Keys.ToList())
        {
            if (_userConsumptions.TryGetValue(userId, out var userConsumptionList))
            {
                lock (userConsumptionList)
                {
                    foreach (var consumption in consumptions)
                    {
                        // For every user's list, at most one matching entry is removed per passed
                        // consumption, so the same limitation/edition pair is cleared for all
                        // users.
                        var itemToRemove = userConsumptionList.FirstOrDefault(c => c.LimitationId == consumption.LimitationId && c.EditionName == consumption.EditionName);
                        if (itemToRemove != null)
                        {
                            userConsumptionList.Remove(itemToRemove);
                        }
                    }
                }
            }
        }
    }

    protected void RemoveConsumptionsForUser(string userId)
    {
        // Drops the user's whole list; copies previously returned by GetConsumptions are
        // unaffected.
        _userConsumptions.TryRemove(userId, out _);
    }

    public virtual ICollection<LimitationResult> GetConsumptionsByEdition(string userId, string editionName)
    {
        if (!_userConsumptions.TryGetValue(userId, out var consumptions))
        {
            return [];
        }

        lock (consumptions)
        {
            // A null or empty editionName returns all entries; otherwise editions match ignoring
            // case. The copy is built inside the lock.
            return string.IsNullOrEmpty(editionName)
                ? [.. consumptions]
                : [.. consumptions.Where(c => c.EditionName.Equals(editionName, StringComparison.OrdinalIgnoreCase))];
        }
    }

    public async Task<ICollection<ApiResponse<ConsumptionDto>>> RollbackUserConsumptions(string userId, string editionName, CancellationToken token)
    {
        // Example: a user holds "Pro" entries A and B. A's rollback returns 200 and B's returns
        // 409, so result holds both responses, succeeded holds only A, and afterwards the user's
        // list keeps B.
        var consumptionsForUser = GetConsumptionsByEdition(userId, editionName);
        ICollection<ApiResponse<ConsumptionDto>> result = [];
        var succeeded = new List<LimitationResult>();

        foreach (var consumption in consumptionsForUser)
        {
            try
            {
                var response = await _slasconeClient.RollbackConsumptionHeartbeatAsync(new ConsumptionTransactionDto
                {
                    Limitation_id = consumption.LimitationId,
                    Transaction_id = consumption.CurrentUserTransactionId
                }, token).ConfigureAwait(false);

                result.Add(response);
                // Only status 200 counts as success; any other status leaves the entry in the
                // user's list.
                if (response.StatusCode == 200)
                {
                    succeeded.Add(consumption);
                }

                OnRollbackCompleted(consumption, userId, response.StatusCode == 200, response);
            }
            catch (Exception ex)
            {
                // The exception is tagged with the limitation and transaction ids, passed to the
                // hook, and not rethrown, so the remaining entries are still processed.
                ex.Data["LimitationId"] = consumption.LimitationId;
                ex.Data["TransactionId"] = consumption.CurrentUserTransactionId;
                OnRollbackException(consumption, userId, ex);
            }
        }

        // Runs once after all attempts, including when some of them threw.
        AfterRollback(userId, succeeded);
        return result;
    }

    protected virtual void OnRollbackCompleted(LimitationResult consumption, string userId, bool success, ApiResponse<ConsumptionDto> result) { }

    protected virtual void OnRollbackException(LimitationResult consumption, string userId, Exception ex) { }

    /// <summary>
    /// Removes each succeeded entry from the live list under its lock; a user whose list was
    /// removed meanwhile is skipped.
    /// </summary>
    protected virtual void AfterRollback(string userId, ICollection<LimitationResult> succeeded)
    {
        if (_userConsumptions.TryGetValue(userId, out var userConsumptionList))
        {
            lock (userConsumptionList)
            {
                foreach (var consumption in succeeded)
                {
                    userConsumptionList.Remove(consumption);
                }
            }
        }
    }
}
