namespace iText.Licensing.Base.Info {
    /// <summary>Kind of a loaded licence, as LicenseInfo reports it.</summary>
    public enum LicenceTypeInfo {
        OEM,
        NON_PRODUCTION,
        PRODUCTION,
        TRIAL
    }
}
