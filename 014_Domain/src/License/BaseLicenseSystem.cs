/*
 * Holds the currently reserved license type and runs the checkout flow that concrete license
 * backends plug into through ConsumeLicenseBit. CheckoutLicenseAsync walks the requested types in
 * order. It succeeds at once if a type is already reserved, and otherwise tries to consume each
 * type. The first success is recorded through UpdateLicenseInfo, which also sets the default
 * project's viewer flag and raises a license-changed notification. When every attempt fails, the
 * no-license service prompts the user, and a retry runs the whole checkout again. The query
 * methods read the reserved type and wrap the answer in an already completed task.
 */
using System.Threading.Tasks;
using Common.Implementations.License;
using Common.Interfaces.License;
using Common.Services.ProjectInformation;
using System.Collections.Generic;
using System.Linq;

namespace Domain.License
{
    public abstract class BaseLicenseSystem : ILicenseSystem
    {
        private LicenseType reservedLicenseType;
        private readonly IDefaultProjectInformationRepository defaultProjectInformationRepository;
        protected readonly ILicenseActivationNotifier licenseActivationNotifier;
        private readonly INoLicenseService noLicenseService;

        /// <summary>
        /// Subclasses may assign this directly, but unlike UpdateLicenseInfo a plain assignment
        /// neither updates project settings nor notifies listeners.
        /// </summary>
        protected LicenseType ReservedLicenseType
        {
            get => reservedLicenseType;

            set => reservedLicenseType = value;
        }

        protected BaseLicenseSystem(IDefaultProjectInformationRepository defaultProjectInformationRepository, 
            ILicenseActivationNotifier licenseActivationNotifier, INoLicenseService noLicenseService)
        {
            this.defaultProjectInformationRepository = defaultProjectInformationRepository;
            this.licenseActivationNotifier = licenseActivationNotifier;
            this.noLicenseService = noLicenseService;
        }

        public abstract Task<bool> InitAsync();

        public abstract Task CloseAsync();

        /// <summary>
        /// Returns true when a requested type is already reserved or can be consumed. Otherwise it
        /// prompts and either retries or returns false. An empty list skips the loop and goes
        /// straight to the prompt.
        /// </summary>
        public async Task<bool> CheckoutLicenseAsync(List<LicenseType> licenseTypes)
        {
            // a reserved Full license also covers a checkout of only the Viewer license type
            if (ReservedLicenseType == LicenseType.Full && licenseTypes.Count == 1 &&
                licenseTypes.First() == LicenseType.Viewer && ReservedLicenseType != LicenseType.Unknown)
            {
                return true;
            }

            // Starts as NoLicenseGeneral, so a list that is empty or holds only Unknown still
            // prompts with a general no-license result. After that it holds the result of the last
            // failed consumption.
            var consumptionResult = LicenseBitConsumptionResult.NoLicenseGeneral;

            foreach (var licenseType in licenseTypes)
            {
                // Unknown entries are never consumed.
                if (licenseType == LicenseType.Unknown)
                {
                    continue;
                }

                // The match is checked per item in list order, so an earlier type is consumed
                // before a later reserved one is seen. Example: with Viewer reserved and the list
                // [Full, Viewer], consuming Full is tried first, and on success Full replaces
                // Viewer as the reserved type.
                if (ReservedLicenseType == licenseType)
                {
                    return true;
                }

                consumptionResult = await ConsumeLicenseBit(licenseType);

                if (consumptionResult == LicenseBitConsumptionResult.Success)
                {
                    // Only the first type that is successfully consumed is recorded; later entries
                    // are not tried.
                    UpdateLicenseInfo(licenseType);
                    return true;
                }
            }

            // The third argument tells the dialog that no license is held at all. In that case,
            // declining shuts the application down inside PromptUser.
            var tryAgain = noLicenseService.PromptUser(consumptionResult, licenseTypes, ReservedLicenseType == LicenseType.Unknown);

            if (tryAgain)
            {
                // With nothing reserved, listeners receive the inactive default event args before
                // the retry.
                if (ReservedLicenseType == LicenseType.Unknown)
                {
                    licenseActivationNotifier.NotifyLicenseChanged(CreateDefaultLicenseActivationEventArgs());
                }

                // Recursion: each failed retry prompts again, so the loop ends only on a success
                // or when the user declines.
                return await CheckoutLicenseAsync(licenseTypes);
            }

            return false;
        }

        protected abstract Task<LicenseBitConsumptionResult> ConsumeLicenseBit(LicenseType licenseType);

        public Task<bool> HasActiveLicenseAsync(LicenseType licenseType) => Task.FromResult(reservedLicenseType == licenseType);

        public Task<bool> HasActiveLicenseAsync() => Task.FromResult(reservedLicenseType != LicenseType.Unknown);

        /// <summary>
        /// Full and Viewer give an empty suffix; Educational and Unknown give " Educational".
        /// </summary>
        public Task<string> GetApplicationNameExtensionAsync() => Task.FromResult(reservedLicenseType.IsCommercial() ? "" : " Educational");

        public Task<bool> IsCommercialAsync() => Task.FromResult(reservedLicenseType.IsCommercial());

        public Task<bool> CanCalculateAsync() => Task.FromResult(reservedLicenseType.CanCalculate());

        /// <summary>
        /// Unknown yields all-false args. Any other type is reported as active, with the view-mode
        /// and educational flags taken from the type.
        /// </summary>
        protected LicenseActivationEventArgs CreateLicenseActivationEventArgs()
        {
            if (reservedLicenseType != LicenseType.Unknown)
            {
                return new LicenseActivationEventArgs
                {
                    IsViewMode = reservedLicenseType.IsViewMode(),
                    IsActiveLicense = true,
                    IsEducational = reservedLicenseType.IsEducational(),
                };
            }

            return new LicenseActivationEventArgs
            {
                IsViewMode = false,
                IsActiveLicense = false,
                IsEducational = false,
            };
        }

        protected LicenseActivationEventArgs CreateDefaultLicenseActivationEventArgs()
        {
            return new LicenseActivationEventArgs
            {
                IsViewMode = false,
                IsActiveLicense = false,
                IsEducational = false,
            };
        }

        protected void UpdateDefaultProjectSettings(LicenseType licenseType)
        {
            defaultProjectInformationRepository.UpdateIsInViewerMode(licenseType == LicenseType.Viewer);
        }

        /// <summary>
        /// The reserved type is set first so that both the project update and the event args see
        /// the new type.
        /// </summary>
        protected void UpdateLicenseInfo(LicenseType licenseType)
        {
            ReservedLicenseType = licenseType;
            UpdateDefaultProjectSettings(ReservedLicenseType);
            licenseActivationNotifier.NotifyLicenseChanged(CreateLicenseActivationEventArgs());
        }

    }
}
