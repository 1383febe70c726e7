/*
 * Shows a signed-out prompt for the given IAuth0User.
 */
using Common.Models;

namespace Domain.License
{
    public interface ISignedOutDialogService
    {
        void PromptUser(IAuth0User user);
    }
}
