namespace iText.Licensing.Base.Licensefile {
    /// <summary>Platform a licence is for, the platform value of the license file.</summary>
    public enum Platform {
        java,
        net
    }
}
