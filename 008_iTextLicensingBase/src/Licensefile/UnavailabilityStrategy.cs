namespace iText.Licensing.Base.Licensefile {
    /// <summary>What happens when the reporting server can not be reached, a limit's unavailabilityStrategy.</summary>
    public enum UnavailabilityStrategy {
        fail,
        log,
        grace,
        proceed
    }
}
