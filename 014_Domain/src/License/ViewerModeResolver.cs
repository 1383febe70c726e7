/*
 * Reports whether the current license system holds a Viewer license that also counts as
 * commercial.
 */
namespace Domain.License
{
    public class ViewerModeResolver : IViewerModeResolver
    {
        private readonly ILicenseSystemAccessor licenseSystemAccessor;

        public ViewerModeResolver(ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.licenseSystemAccessor = licenseSystemAccessor;
        }

        public bool IsViewerLicenseActivated()
        {
            // Blocks on Result. With BaseLicenseSystem these tasks are already completed, so no
            // waiting occurs there.
            var isCommercial = licenseSystemAccessor.Current.IsCommercialAsync().Result;
            var hasViewerLicenseActivated = licenseSystemAccessor.Current.HasActiveLicenseAsync(LicenseType.Viewer).Result;

            return isCommercial && hasViewerLicenseActivated;
        }
    }
}
