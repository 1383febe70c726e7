using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Core.Concurrency;

// Per-key mutual exclusion with cleanup. Each entry carries a reference count: "Refs >= 0" is the
// number of concurrent claimants, and "Refs == -1" marks a retired entry. A claimant takes its slot
// with a CAS that fails once the entry is retired, so the registry removal in ReleaseRef never
// strands a claimant.
internal sealed class KeyedSemaphore<TKey>
{
    private sealed class Entry
    {
        /// <summary>
        /// Written only through Interlocked and read with Volatile, so the retirement check and the
        /// claim stay atomic.
        /// </summary>
        public int Refs;                       // -1 once retired; otherwise the claimant count
        public readonly SemaphoreSlim Sem = new SemaphoreSlim(1, 1);
    }

    private sealed class ReleaseHandle : IDisposable
    {
        private readonly KeyedSemaphore<TKey> _parent;
        private readonly TKey _key;
        private readonly Entry _entry;
        private int _disposed;

        internal ReleaseHandle(KeyedSemaphore<TKey> parent, TKey key, Entry entry)
        {
            _parent = parent;
            _key = key;
            _entry = entry;
        }

        public void Dispose()
        {
            // Exchange makes Dispose idempotent; a second Dispose would release the semaphore
            // twice and push Refs below the true count.
            if (Interlocked.Exchange(ref _disposed, 1) == 0)
            {
                _parent.Release(_key, _entry);
            }
        }
    }

    private readonly ConcurrentDictionary<TKey, Entry> _entries = new ConcurrentDictionary<TKey, Entry>();

    public async Task<IDisposable> AcquireAsync(TKey key)
    {
        // The reference is taken before waiting, so the entry cannot be retired and removed while
        // this caller waits on its semaphore.
        var entry = ClaimEntry(key);
        try
        {
            await entry.Sem.WaitAsync().ConfigureAwait(false);
            return new ReleaseHandle(this, key, entry);
        }
        catch
        {
            // A cancelled or failed wait still holds a reference; drop it or the entry can never
            // be retired.
            ReleaseRef(key, entry);
            throw;
        }
    }

    private Entry ClaimEntry(TKey key)
    {
        while (true)
        {
            // May return an entry that is retired right afterwards; the CAS below detects this.
            var candidate = _entries.GetOrAdd(key, _ => new Entry());
            var observed = Volatile.Read(ref candidate.Refs);
            if (observed < 0) continue; // retired since retrieval; re-fetch a live entry
            // CAS from the observed non-negative count; if a concurrent retirement set -1 first,
            // it fails and the loop retries.
            if (Interlocked.CompareExchange(ref candidate.Refs, observed + 1, observed) == observed)
            {
                return candidate;
            }
        }
    }

    private void ReleaseRef(TKey key, Entry entry)
    {
        // Only the thread that brings the count to zero and then wins the 0 to -1 CAS retires the
        // entry; a claimant taking it in between makes the CAS fail.
        if (Interlocked.Decrement(ref entry.Refs) == 0 &&
            Interlocked.CompareExchange(ref entry.Refs, -1, 0) == 0)
        {
            // Retirement won: no claimant holds this entry (a thread still spinning for it observes
            // the retirement and re-fetches). Removing here cannot strand another claimant.
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, Entry>>)_entries)
                .Remove(new System.Collections.Generic.KeyValuePair<TKey, Entry>(key, entry));
        }
    }

    /// <summary>
    /// The semaphore is released before the reference is dropped, so a retired entry never leaves a
    /// waiter blocked.
    /// </summary>
    private void Release(TKey key, Entry entry)
    {
        entry.Sem.Release();
        ReleaseRef(key, entry);
    }
}
