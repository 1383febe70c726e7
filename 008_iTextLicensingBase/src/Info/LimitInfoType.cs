namespace iText.Licensing.Base.Info {
    /// <summary>Kind of a limit, as LimitInfo reports it.</summary>
    public enum LimitInfoType {
        VOLUME
    }
}
