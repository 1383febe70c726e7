namespace iText.Licensing.Base.Reporting {
    /// <summary>
    /// Back-off between calls to a server: starts at the initial time, doubles on each increase up
    /// to the maximum, and goes back to the initial time on reset.
    /// </summary>
    internal sealed class WaitTime {
        private readonly long initial;

        private readonly long maximum;

        private long time;

        public WaitTime(long initial, long maximum) {
            this.initial = initial;
            this.maximum = maximum;
            this.time = initial;
        }

        public long GetTime() {
            return time;
        }

        public void IncreaseWaitTime() {
            time = System.Math.Min(time * 2, maximum);
        }

        public void ResetTime() {
            time = initial;
        }
    }
}
