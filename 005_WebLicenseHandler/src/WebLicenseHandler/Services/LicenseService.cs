/*
 * Consumes, checks and releases one license limitation for the signed-in user through an injected
 * slascone service. ConsumeLimitationAsync asks the service for one named limitation, rolls back
 * any differently named consumption held in Auth, then stores the new one. RefreshLimitationsAsync
 * re-checks whatever Auth holds, and RollbackAllConsumptionHeartbeats clears Auth and releases the
 * transaction remotely. SetSlasconeService must be called before these methods do any remote work;
 * until then they return Failure or false, or skip the remote rollback.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.InversionOfControl.Base;
using Domain.License;
using LicenseSystemLibrary.Desktop.Services;
using WebLicenseHandler.Models;

namespace WebLicenseHandler.Services
{
    public class LicenseService : ILicenseService
    {
        private readonly IAuth auth;
        /// <summary>
        /// Set after construction through SetSlasconeService; null means no remote calls can be
        /// made.
        /// </summary>
        private ISlasconeService? slasconeService;

        public LicenseService(IAuth auth)
        {
            this.auth = auth;
        }

        public void SetSlasconeService(ISlasconeService slasconeService)
        {
            this.slasconeService = slasconeService;
        }

        public async Task<LicenseBitConsumptionResult> ConsumeLimitationAsync(string limitationName)
        {
            try
            {
                // Any missing input returns Failure without contacting the service; a thrown
                // exception inside the try also ends as Failure.
                if (string.IsNullOrEmpty(limitationName) || slasconeService == null || string.IsNullOrEmpty(auth.User.Subject))
                {
                    IoC.Logger.Error($"LicenseService.ConsumeLimitationsAsync: Missing data to check license.");
                    return LicenseBitConsumptionResult.Failure;
                }

                IoC.Logger.Info($"LicenseService.ConsumeLimitationsAsync: attempting to fetch license bit from Slascone.");
                var licenseCheckResult = await slasconeService.CheckLicense(auth.User.Subject, new[] { limitationName });

                // Success requires exactly one limitation in the answer, and this is tested before
                // the status codes, so a one-item answer wins whatever its status.
                if (licenseCheckResult.Limitations != null && licenseCheckResult.Limitations.Count == 1)
                {
                    var limitationConsumptionResult = licenseCheckResult.Limitations.Select(l => new LimitationConsumption(l.LimitationName, l.LimitationId, l.CurrentUserTransactionId)).First();

                    // Rollback the previous consumption if they are not the same
                    if (auth.GetConsumedLimitationName() != limitationConsumptionResult.LimitationName)
                    {
                        // Example: holding "A" and consuming "B" removes A, rolls back its
                        // transaction if its id is set, then stores B. Consuming "A" again skips
                        // the rollback and overwrites the stored transaction id. If the rollback
                        // throws, A is already cleared and the call returns Failure.
                        var previousConsumption = auth.RemoveLimitationConsumption();
                        if (previousConsumption.LimitationId != Guid.Empty)
                        {
                            await slasconeService.RollbackConsumptionHeartbeat(previousConsumption.LimitationId, previousConsumption.TransactionId);
                        }
                    }

                    auth.AddLimitationConsumption(limitationConsumptionResult);
                    IoC.Logger.Info($"LicenseService.ConsumeLimitationsAsync: License bit consumption successful for type {limitationName}.");
                    return LicenseBitConsumptionResult.Success;
                }
                // 404 maps to no license purchased and 409 to all seats taken; any other outcome
                // gives NoLicenseGeneral.
                if (licenseCheckResult.StatusCode == 404)
                {
                    IoC.Logger.Info($"LicenseService.ConsumeLimitationsAsync: License bit consumption unsuccessful for type {limitationName} due to no available license for user.");
                    return LicenseBitConsumptionResult.NoLicensePurchased;
                }
                if(licenseCheckResult.StatusCode == 409)
                {
                    IoC.Logger.Info($"LicenseService.ConsumeLimitationsAsync: License bit consumption unsuccessful for types {limitationName} due to all seats taken on license.");
                    return LicenseBitConsumptionResult.NoLicenseSeatTaken;
                }
                IoC.Logger.Info($"LicenseService.ConsumeLimitationsAsync: License bit consumption unsuccessful for types {limitationName}.");
                return LicenseBitConsumptionResult.NoLicenseGeneral;
            }
            catch (System.Exception ex)
            {
                IoC.Logger.Error($"LicenseService.CheckLicenseAsync: Exception {ex.Message}");
                return LicenseBitConsumptionResult.Failure;
            }
        }

        /// <summary>
        /// Local check only: true when the stored consumption has this name, without asking the
        /// service.
        /// </summary>
        public bool CheckLimitation(string limitationName)
        {
            return auth.CheckConsumedLimitation(limitationName);
        }

        public async Task RollbackAllConsumptionHeartbeats()
        {
            // Local state is cleared first, so it ends empty even when the service is unset or the
            // remote rollback throws.
            var limitationConsumptionResult = auth.RemoveLimitationConsumption();
            IoC.Logger.Info($"LicenseService.RollbackAllConsumptionHeartbeats: Rolling back {limitationConsumptionResult.LimitationName}");

            try
            {
                if (limitationConsumptionResult.LimitationId != Guid.Empty && slasconeService != null)
                {
                    await slasconeService.RollbackConsumptionHeartbeat(limitationConsumptionResult.LimitationId, limitationConsumptionResult.TransactionId);
                }
            }
            catch(Exception ex)
            {
                IoC.Logger.Error($"LicenseService.RollbackAllConsumptionHeartbeats: Exception during rollback: {ex.Message}");
            }
        }

        public async Task<bool> RefreshLimitationsAsync()
        {
            try
            {
                var limitationConsumed = auth.GetConsumedLimitationName();
                // Nothing consumed counts as valid, so this returns true without a remote call.
                if (string.IsNullOrEmpty(limitationConsumed))
                {
                    IoC.Logger.Info($"LicenseService.RefreshLimitationsAsync: No consumed limitations to check.");
                    return true;
                }
                
                IoC.Logger.Info($"LicenseService.RefreshLimitationsAsync: Checking consumed limitation: {limitationConsumed}");
                if (slasconeService == null || string.IsNullOrEmpty(auth.User.Subject))
                {
                    IoC.Logger.Error($"LicenseService.RefreshLimitationsAsync: Missing data to check license.");
                    return false;
                }
                var licenseCheckResult = await slasconeService.CheckLicense(auth.User.Subject, new[] { limitationConsumed });
                IoC.Logger.Info($"LicenseService.RefreshLimitationsAsync: License check completed with status code {licenseCheckResult.StatusCode}");
                // Null Limitations makes the comparison false. The stored consumption is not
                // updated by this check.
                return licenseCheckResult.Limitations?.Count == 1;
            }
            catch (System.Exception ex)
            {
                IoC.Logger.Error($"LicenseService.RefreshLimitationsAsync: Exception {ex.Message}");
                return false;
            }
        }
    }
}
