/*
 * Collects usage heartbeats per feature, user, client and token in memory and sends them in
 * batches. AddUsageHeartbeat queues one item per call and sends at once the first time a key is
 * seen. A timer started in the constructor flushes every entry with pending items every three
 * minutes. Each send swaps the entry's list out under its lock and puts the items back in front if
 * the call throws or returns a non-200 status. CreateUsageHeartbeat bypasses the queue and sends a
 * single heartbeat directly. Dispose stops the timer.
 */
namespace LicenseSystemLibrary.Desktop.Services;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slascone.Client;
using Core.Abstractions;
using Core.Models;
using Core.Services;
using Microsoft.Extensions.Logging;

public class HeartbeatManager : HeartbeatManagerBase, IHeartbeatManager, IDisposable
{
    public HeartbeatManager(ISlasconeClientWrapper slasconeClient, SlasconeSettings settings,
        ILogger<HeartbeatManager> logger, ISystemClock clock, IEnvironmentInfo environmentInfo) : base(slasconeClient,
        settings.ProductId, logger, clock, environmentInfo)
    {
        // start async timer to send bulk usage heartbeats every 3 minutes
        _heartbeatTimer = new Timer(SendBulkUsageHeartbeats, null, TimeSpan.FromMinutes(3), TimeSpan.FromMinutes(3));
    }

    /// <summary>
    /// This is async void to match the timer callback signature. Entries are sent one after
    /// another, so a slow send delays later entries in the same tick. The pending check only skips
    /// empty entries; SendUsageHeartbeat checks again under the lock.
    /// </summary>
    private async void SendBulkUsageHeartbeats(object? state)
    {
        foreach (var usageHeartbeat in _usageHeartbeats)
        {
            var entry = usageHeartbeat.Value;
            bool hasPending;
            lock (entry.SyncLock)
            {
                hasPending = entry.UsageFeatures.Count > 0;
            }

            if (hasPending)
            {
                await SendUsageHeartbeat(entry).ConfigureAwait(false);
            }
        }
    }

    public override async Task CreateUsageHeartbeat(string featureName, string clientId)
    {
        //  Slascone Client FullUsageHeartbeatByNameDto creation
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
        var cancellationToken = cts.Token;
        var usageHeartbeat = new FullUsageHeartbeatByNameDto
        {
            Client_id = clientId,
            Product_id = _productId,
            Usage_heartbeat = new List<UsageFeatureNameDto>(),
            Create_usage_feature_if_not_exists = true
        };
        // add usage feature to usage heartbeat dto
        var usageFeature = new UsageFeatureNameDto
        {
            Usage_feature_name = featureName,
            Timestamp_utc = default(DateTimeOffset),
            Value = 1
        };
        usageHeartbeat.Usage_heartbeat.Add(usageFeature);
        await _slasconeClient.AddUsageHeartbeatByNameAsync(usageHeartbeat, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Keyed by "feature:user:client:token". Each value holds its own pending list and lock, so
    /// entries for different keys never block each other.
    /// </summary>
    private readonly ConcurrentDictionary<string, UsageHeartbeatEntry> _usageHeartbeats = new();

    private readonly Timer _heartbeatTimer;
    private bool _disposed;

    public override void AddUsageHeartbeat(string featureName, string clientId, string userId, Guid tokenKey)
    {
        // For example, feature "Export", user "u1" and client "c1" give "Export:u1:c1:" followed
        // by the token, so each combination accumulates separately.
        var key = $"{featureName}:{userId}:{clientId}:{tokenKey}";
        var isFirst = false;
        // isFirst is set only when this call's factory created the entry, so an immediate send
        // happens once for a new key rather than on every add.
        var entry = _usageHeartbeats.GetOrAdd(key, _ =>
        {
            isFirst = true;
            return new UsageHeartbeatEntry
            {
                ClientId = clientId,
                UserId = userId,
                UsageFeatures = [],
                TokenKey = tokenKey
            };
        });
        // add feature name and value 1 and timestamp to usage heartbeat list
        var usageFeature = new UsageFeatureNameDto
        {
            Usage_feature_name = featureName,
            Timestamp_utc = _clock.UtcNow,
            Value = 1
        };
        // The lock keeps this add from interleaving with the list swap in SendUsageHeartbeat or
        // with a requeue.
        lock (entry.SyncLock)
        {
            entry.UsageFeatures.Add(usageFeature);
        }

        if (isFirst)
        {
            // fire-and-forget initial send to register the usage feature on the server
            _ = SendUsageHeartbeat(entry);
        }
    }

    private async Task SendUsageHeartbeat(UsageHeartbeatEntry entry)
    {
        //  Slascone Client FullUsageHeartbeatByNameDto creation
        FullUsageHeartbeatByNameDto usageHeartbeat;
        List<UsageFeatureNameDto> snapshot;
        lock (entry.SyncLock)
        {
            // An empty list means nothing is sent.
            if (entry.UsageFeatures.Count == 0)
            {
                return;
            }

            // The list is swapped rather than copied: later adds go to the fresh list while the
            // snapshot is sent outside the lock.
            snapshot = entry.UsageFeatures;
            entry.UsageFeatures = [];
        }

        usageHeartbeat = new FullUsageHeartbeatByNameDto
        {
            Client_id = entry.ClientId,
            Product_id = _productId,
            Usage_heartbeat = snapshot,
            Create_usage_feature_if_not_exists = true,
            User_id = entry.UserId,
            Token_key = entry.TokenKey
        };
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
        var cancellationToken = cts.Token;

        var requeue = false;
        try
        {
            var response = await _slasconeClient.AddUsageHeartbeatByNameAsync(usageHeartbeat, cancellationToken)
                .ConfigureAwait(false);
            // Any status other than 200 counts as a failure and triggers a requeue, just as an
            // exception does.
            if (response.StatusCode != 200)
            {
                requeue = true;
            }
        }
        catch (Exception)
        {
            requeue = true;
        }

        if (requeue)
        {
            // Restore snapshot items ahead of any that arrived during the send so totals stay intact.
            lock (entry.SyncLock)
            {
                // Example: snapshot [a, b] fails while c arrives; the list becomes [a, b, c], and
                // the next send includes all three in their original order.
                entry.UsageFeatures.InsertRange(0, snapshot);
            }
        }
    }

    public void Dispose()
    {
        // The flag makes repeated Dispose calls no-ops.
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        _heartbeatTimer.Dispose();
    }
}
