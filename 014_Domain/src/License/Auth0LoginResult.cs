/*
 * Login outcomes: success, failure, already in progress, or license system unreachable.
 */
namespace Domain.License
{
    public enum Auth0LoginResult
    {
        Success,
        Failure,
        AlreadyInProgress,
        InaccessibleLicenseSystem
    }
}
