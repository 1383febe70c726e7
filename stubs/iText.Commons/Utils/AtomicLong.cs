// Stand-in for iText.Commons (not served by any registry here): the atomic counter 008 calls.
using System.Threading;

namespace iText.Commons.Utils {
    /// <summary>A long that threads read and change atomically.</summary>
    public class AtomicLong {
        private long value;

        public AtomicLong() : this(0L) {
        }

        public AtomicLong(long initialValue) {
            value = initialValue;
        }

        public long Get() {
            return Interlocked.Read(ref value);
        }

        public void Set(long newValue) {
            Interlocked.Exchange(ref value, newValue);
        }

        public long Add(long delta) {
            return Interlocked.Add(ref value, delta);
        }

        public long IncrementAndGet() {
            return Interlocked.Increment(ref value);
        }
    }
}
