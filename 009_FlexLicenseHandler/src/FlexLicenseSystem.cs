/*
 * Obtains and holds a license checkout for one of several license tiers. InitAsync blocks on
 * CheckoutLicenseAsync for the Full, Educational and Viewer tiers. ConsumeLicenseBit keeps a
 * single Checkout in a field. It reuses that Checkout while it is still checked out for the
 * reserved tier, and replaces it after an error or a tier change. Close disposes it.
 * ProgramLicense supplies the fixed strings passed to each Checkout.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Common.Interfaces.License;
using Common.Language;
using Common.Language.Dialogs;
using Common.Services.ProjectInformation;
using Domain.License;
using Pribedex.LicenseSystem4;
namespace FlexLicenseHandler
{
    public class FlexLicenseSystem : BaseLicenseSystem
    {
        private readonly INoLicenseService noLicenseService;
        private readonly DialogsLanguage dialogsLanguage = new DialogsLanguage();
        /// <summary>
        /// Shared by ConsumeLicenseBit and Close; null before the first checkout, after Close, and
        /// after a checkout reports an error.
        /// </summary>
        private Checkout checkout;
        
        public FlexLicenseSystem(INoLicenseService noLicenseService,
            IDefaultProjectInformationRepository defaultProjectInformationRepository,
            ILicenseActivationNotifier licenseActivationNotifier) :
            base(defaultProjectInformationRepository, licenseActivationNotifier, noLicenseService)
        {
            this.noLicenseService = noLicenseService;
        }

        public override Task<bool> InitAsync()
        {
            return Task.FromResult(Init());
        }

        public override Task CloseAsync()
        {
            this.Close();
            return Task.CompletedTask;
        }

        private bool Init()
        {
            // Blocks on .Result, so InitAsync's task is already complete when returned and the
            // caller's thread waits for the checkout attempt.
            var result = CheckoutLicenseAsync(new List<LicenseType> { LicenseType.Full, LicenseType.Educational, LicenseType.Viewer }).Result;
            if(result) return true;

            return false;
        }

        protected override Task<LicenseBitConsumptionResult> ConsumeLicenseBit(LicenseType licenseType)
        {
            try
            {
                // A checkout that reported an error is dropped so the next step builds a fresh one
                // instead of reusing it.
                if (checkout?.LastError != null)
                {
                    checkout = null;
                }

                // The existing checkout is kept only if the tier matches ReservedLicenseType and
                // it still holds the license; for example, Viewer reserved but Full requested
                // creates a new Checkout.
                if (ReservedLicenseType != licenseType || checkout == null || checkout.IsStillCheckedOut == false)
                {
                    var encodeVer = GetVersionEncode(licenseType);
                    // Tiers with no encoding report Failure without attempting a checkout.
                    if(encodeVer.IsNullOrEmpty()) return Task.FromResult(LicenseBitConsumptionResult.Failure);
                    var prog = ProgramLicense.FEMDesignVer();
                    checkout = new Checkout(encodeVer, prog);
                }
                
                if (checkout.IsStillCheckedOut)
                {
                    return Task.FromResult(LicenseBitConsumptionResult.Success);
                }

                // The checkout exists but no longer holds the license.
                return Task.FromResult(LicenseBitConsumptionResult.NoLicenseGeneral);
            }
            catch (Exception e)
            {
                // Any exception, including one from constructing Checkout, is logged and reported
                // as Failure rather than propagated.
                IoC.Logger.Error($"FlexLicenseSystem.ConsumeLicenseBit: Exception was thrown: {e.Message}");
                return Task.FromResult(LicenseBitConsumptionResult.Failure);
            }
        }

        private void Close()
        {
            if (this.checkout != null)
            {
                // Nulling after Dispose lets a later ConsumeLicenseBit create a new checkout
                // instead of using a disposed one.
                this.checkout.Dispose();
                this.checkout = null;
            }
        }

        private string GetVersionEncode(LicenseType licenseType)
        {
            // Unlisted tiers map to an empty string, which ConsumeLicenseBit turns into Failure.
            return licenseType switch
            {
                LicenseType.Full => ProgramLicense.F_WelveTia(),
                LicenseType.Viewer => ProgramLicense.Viewer(),
                LicenseType.Educational => ProgramLicense.Education(),
                _ => string.Empty
            };
        }
    }

    /// <summary>
    /// FEMDesignVer is passed as the program argument of every Checkout; the other three are
    /// per-tier encodings chosen by GetVersionEncode.
    /// </summary>
    public class ProgramLicense
    {
        public static string FEMDesignVer()
        {
            return "fEjo";
        }

        public static string F_WelveTia()
        {
            return "!&>SA!5rkm[z2J";
        }

        public static string Education()
        {
            return "!&>SA!5rkm[z2J!%Gk,3DG\"47]";
        }

        public static string Viewer()
        {
            return "!&>SA!5rkm[z2J!P?Sc1,";
        }
    }
}
