namespace iText.Licensing.Base.Licensefile {
    /// <summary>Where the licensed product runs, the deploymentType value of the license file.</summary>
    public enum DeploymentType {
        onpremise,
        cloud
    }
}
