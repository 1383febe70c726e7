/*
 * Runs before the application window closes and closes the current license session; it never sets
 * Cancel on the event arguments.
 */
using System.ComponentModel;
using Common.Services;
using Domain.License;

namespace WelveTia.Implementations.Common.Services
{
    public class BeforeClose : IBeforeClose
    {
        private readonly ILicenseSystemAccessor licenseSystemAccessor;

        public BeforeClose(ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.licenseSystemAccessor = licenseSystemAccessor;
        }

        public void DoThisBeforeClose(CancelEventArgs e)
        {
            licenseSystemAccessor.Current.CloseAsync();
        }
    }
}
