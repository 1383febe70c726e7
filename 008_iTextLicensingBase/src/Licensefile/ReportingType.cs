namespace iText.Licensing.Base.Licensefile {
    /// <summary>Where usage is reported: the remote server or local files.</summary>
    public enum ReportingType {
        remote,
        local
    }
}
