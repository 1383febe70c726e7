namespace iText.Licensing.Base.Licensefile {
    /// <summary>Kind of limit, the limitType value of a limit in the license file.</summary>
    public enum LimitType {
        volume
    }
}
