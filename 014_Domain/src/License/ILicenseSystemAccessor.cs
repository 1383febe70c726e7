namespace Domain.License
{
    /// <summary>
    /// Interface for singleton creator class that holds the single instance
    /// </summary>
    /// <remarks>
    /// It is important for the license system to be singleton
    /// because else license operations could conflict asynchronously if we use await
    /// </remarks>
    public interface ILicenseSystemAccessor
    {
        /// <summary>
        /// Always returns the same shared instance.
        /// </summary>
        ILicenseSystem Current { get; }
    }
}
