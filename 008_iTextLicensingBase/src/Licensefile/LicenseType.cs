namespace iText.Licensing.Base.Licensefile {
    /// <summary>Kind of licence, the licenseType value of the license file.</summary>
    public enum LicenseType {
        oem,
        nonproduction,
        production,
        trial
    }
}
