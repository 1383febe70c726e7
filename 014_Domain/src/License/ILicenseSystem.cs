/*
 * Asynchronous license handling: InitAsync starts it, CheckoutLicenseAsync takes a list of
 * LicenseType, HasActiveLicenseAsync asks about one type or, without argument, in general, and
 * CloseAsync ends it; the rest report edition details.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Domain.License
{
    public interface ILicenseSystem
    {
        Task<bool> InitAsync();

        Task<bool> CheckoutLicenseAsync(List<LicenseType> licenseTypes);

        Task<bool> HasActiveLicenseAsync(LicenseType licenseType);

        Task<bool> HasActiveLicenseAsync();

        Task CloseAsync();

        Task<string> GetApplicationNameExtensionAsync();

        Task<bool> IsCommercialAsync();

        /// <summary>
        /// Commercial Full has no calculation
        /// </summary>
        Task<bool> CanCalculateAsync();
    }
}
