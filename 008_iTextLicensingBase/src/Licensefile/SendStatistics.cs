namespace iText.Licensing.Base.Licensefile {
    /// <summary>Whether usage statistics are sent, the sendStatistics value of the license file.</summary>
    public enum SendStatistics {
        enabled,
        disabled
    }
}
