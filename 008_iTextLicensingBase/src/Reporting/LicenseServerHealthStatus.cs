namespace iText.Licensing.Base.Reporting {
    /// <summary>State of the licence server: reachable, failing on its own side, or not reachable from here.</summary>
    public enum LicenseServerHealthStatus {
        HEALTHY,
        UNHEALTHY_ON_SERVER_SIDE,
        UNHEALTHY_ON_CLIENT_SIDE
    }
}
