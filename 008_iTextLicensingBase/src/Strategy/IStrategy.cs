namespace iText.Licensing.Base.Strategy {
    /// <summary>
    /// Reaction to the outcome of talking to the licence server: told of each success and
    /// failure, and asked on each processed event, where it may throw a LicenseKeyException.
    /// </summary>
    public interface IStrategy {
        void OnFailure();

        void OnSuccess();

        void OnProcessing();
    }
}
