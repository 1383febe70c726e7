namespace iText.Licensing.Base.Exceptions {
    /// <summary>LicenseFileExpiredException is thrown when the license file has expired.</summary>
    public class LicenseFileExpiredException : LicenseKeyException {
        private readonly LicenseKeyException originalException;

        /// <summary>
        /// Takes the message of the wrapped exception and also sets it as the inner exception, so
        /// originalException must not be null or the constructor throws.
        /// </summary>
        public LicenseFileExpiredException(LicenseKeyException originalException) : base(originalException.Message, originalException) {
            this.originalException = originalException;
        }

        /// <summary>
        /// Gets the inner exception that caused the creation of
        /// this LicenseFileExpiredException.
        /// </summary>
        /// <returns>
        /// <see cref="LicenseKeyException"/>
        /// instance that caused this exception.
        /// </returns>
        public virtual LicenseKeyException GetOriginalException() {
            return originalException;
        }
    }
}
