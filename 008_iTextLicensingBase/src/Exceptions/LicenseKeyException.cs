using System;

namespace iText.Licensing.Base.Exceptions {
    /// <summary>LicenseKeyException is thrown when a licence can not be loaded, checked or used.</summary>
    public class LicenseKeyException : Exception {
        public LicenseKeyException(String message) : base(message) {
        }

        public LicenseKeyException(String message, Exception cause) : base(message, cause) {
        }
    }
}
