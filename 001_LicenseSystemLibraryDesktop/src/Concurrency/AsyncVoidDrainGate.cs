using System.Threading;
using System.Threading.Tasks;

namespace LicenseSystemLibrary.Desktop.Concurrency
{
    /// <summary>
    /// Coordinates <c>async void</c> timer callbacks with shutdown. Each callback
    /// brackets its body with
    /// <see cref="TryBeginCallback"/>/<see cref="EndCallback"/>; once
    /// <see cref="DrainAsync"/> has been called, every new entry is refused.
    /// <see cref="DrainAsync"/> closes the gate, waits for all
    /// in-flight callbacks, and returns once they are complete.
    /// </summary>
    internal sealed class AsyncVoidDrainGate
    {
        private int _inFlight;
        private volatile bool _draining;
        /// <summary>
        /// Awaiters resume asynchronously, not inline on the thread calling EndCallback.
        /// </summary>
        private readonly TaskCompletionSource<bool> _tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        /// <summary>
        /// Registers a callback; returns <c>false</c> once shutdown has started
        /// (the caller must not do any work in that case).
        /// </summary>
        public bool TryBeginCallback()
        {
            // Increment before testing the flag, so a DrainAsync that already saw zero cannot miss
            // an entrant that passed the check.
            Interlocked.Increment(ref _inFlight);
            if (_draining)
            {
                // A refused entry must undo its count through EndCallback, or a drain waiting on
                // zero would never finish.
                EndCallback();
                return false;
            }
            return true;
        }

        public void EndCallback()
        {
            // Completion fires only when the count reaches zero after draining began. TrySetResult
            // tolerates a repeat from DrainAsync.
            if (Interlocked.Decrement(ref _inFlight) == 0 && _draining)
            {
                _tcs.TrySetResult(true);
            }
        }

        /// <summary>
        /// Closes the gate and awaits completion of all in-flight callbacks.
        /// </summary>
        public Task DrainAsync()
        {
            // The flag is set before the count is read; reversing these would let a callback slip
            // in unobserved.
            _draining = true;
            if (Volatile.Read(ref _inFlight) == 0)
            {
                _tcs.TrySetResult(true);
            }
            return _tcs.Task;
        }
    }
}
