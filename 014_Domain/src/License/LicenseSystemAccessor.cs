/*
 * Resolves the license system from the IoC container on every access, without caching it.
 */
using Common.InversionOfControl.Base;

namespace Domain.License
{
    public class LicenseSystemAccessor : ILicenseSystemAccessor
    {
        public ILicenseSystem Current => IoC.Get<ILicenseSystem>();
    }
}
