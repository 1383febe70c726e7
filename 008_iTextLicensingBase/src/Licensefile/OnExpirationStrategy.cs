namespace iText.Licensing.Base.Licensefile {
    /// <summary>What happens when the licence has expired, the onExpiration value of the license file.</summary>
    public enum OnExpirationStrategy {
        fail,
        log,
        agpl,
        grace
    }
}
