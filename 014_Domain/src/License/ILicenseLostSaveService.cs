/*
 * Asks the user asynchronously, returning SaveOpenFileResponse, when a license is lost.
 */
using System.Threading.Tasks;
using Common.Enum;

namespace Domain.License
{
    public interface ILicenseLostSaveService
    {
        Task<SaveOpenFileResponse> PromptUser();
    }
}
