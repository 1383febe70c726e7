namespace Common.Implementations.License
{
    using System;

    /// <summary>
    /// The licence state the program shows: active or not, a viewer-mode licence, an educational one.
    /// </summary>
    public class LicenseActivationEventArgs : EventArgs
    {
        public bool IsActiveLicense { get; set; }

        public bool IsViewMode { get; set; }

        public bool IsEducational { get; set; }
    }
}
