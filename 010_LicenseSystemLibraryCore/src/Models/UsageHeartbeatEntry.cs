/*
 * Holds the usage-feature names recorded for one token key, client and user.
 */
using System;
using System.Collections.Generic;
using Slascone.Client;

namespace LicenseSystemLibrary.Core.Models;

public class UsageHeartbeatEntry
{
    public Guid TokenKey { get; set; }
    public string ClientId { get; set; } = string.Empty;
    public string UserId { get; set; } = string.Empty;
    public List<UsageFeatureNameDto> UsageFeatures { get; set; } = new List<UsageFeatureNameDto>();
    /// <summary>
    /// List&lt;T&gt; isn't safe for concurrent writes, so code that shares an entry can lock on
    /// this object.
    /// </summary>
    public readonly object SyncLock = new object();
}
