namespace WebLicenseHandler.Services
{
    /// <summary>
    /// Settings of WebLicensePipeClient. The defaults meet the licence service's pipe server: its
    /// pipe name, its message size limit, and a PING well inside its 60-second idle timeout.
    /// </summary>
    public class PipeClientOptions
    {
        public string PipeName { get; set; } = "WebLicenseServicePipe";

        public int ConnectTimeoutMs { get; set; } = 5_000;

        public int PingIntervalMs { get; set; } = 10_000;

        /// <summary>
        /// Longer than PingIntervalMs, so a healthy connection always answers in time.
        /// </summary>
        public int PongWatchdogMs { get; set; } = 30_000;

        public int RequestTimeoutMs { get; set; } = 30_000;

        public int MaxMessageSize { get; set; } = 8192;
    }
}
