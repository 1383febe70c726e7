namespace Common.Implementations.License
{
    using System;
    using Common.Interfaces.License;

    /// <summary>
    /// Passes a licence change on to everyone listening to LicenseChanged.
    /// </summary>
    public class LicenseActivationNotifier : ILicenseActivationNotifier
    {
        public event EventHandler<LicenseActivationEventArgs> LicenseChanged;

        public void NotifyLicenseChanged(LicenseActivationEventArgs args)
        {
            LicenseChanged?.Invoke(this, args);
        }
    }
}
