namespace iText.Licensing.Base.Reporting {
    /// <summary>Gives the licence server of the configured reporting type.</summary>
    internal interface ILicenseServerFactory {
        ILicenseServer ObtainConfiguredLicenseServer();
    }
}
