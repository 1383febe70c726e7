namespace iText.Licensing.Base.Licensefile {
    /// <summary>What happens when a limit is used up, a limit's exceededStrategy.</summary>
    public enum ExceededStrategy {
        fail,
        log,
        agpl
    }
}
