using System.Collections.Generic;

namespace Domain.License
{
    /// <summary>
    /// Shows the right message for a failed license checkout.
    /// </summary>
    public interface INoLicenseService
    {
        /// <returns>Whether or not wants to continue</returns>
        bool PromptUser(LicenseBitConsumptionResult result, List<LicenseType> licenseTypes, bool isImport);

        /// <summary>
        /// Shown when a login is attempted while already logged in.
        /// </summary>
        void ShowAlreadyLoggedInMessage();
    }
}
