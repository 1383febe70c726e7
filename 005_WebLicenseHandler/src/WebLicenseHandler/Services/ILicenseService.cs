/*
 * Declares limitation handling over a supplied ISlasconeService: consuming and checking
 * limitations by name, refreshing limitations with a success flag, and rolling back all
 * consumption heartbeats.
 */
using System.Threading.Tasks;
using Domain.License;
using LicenseSystemLibrary.Desktop.Services;

namespace WebLicenseHandler.Services
{
    public interface ILicenseService
    {
        void SetSlasconeService(ISlasconeService slasconeService);
        Task<LicenseBitConsumptionResult> ConsumeLimitationAsync(string limitationName);
        Task<bool> RefreshLimitationsAsync();
        bool CheckLimitation(string limitationName);
        Task RollbackAllConsumptionHeartbeats();
    }
}
