/*
 * Holds the ILicenseServerFactory that the reporting code uses, as a replaceable static.
 * SetLicenseServerFactory swaps in another factory, and RestoreDefaultLicenseServerFactory puts
 * back the LicenseServerFactory singleton.
 */
namespace iText.Licensing.Base.Reporting
{
    internal sealed class LicenseServerFactoryKeeper
    {
        private LicenseServerFactoryKeeper()
        {
        }

        internal static void SetLicenseServerFactory(ILicenseServerFactory licenseServerFactory)
        {
            // A null argument is stored as given, so GetLicenseServerFactory would return null
            // until a factory is set again.
            LicenseServerFactoryKeeper.licenseServerFactory = licenseServerFactory;
        }

        internal static void RestoreDefaultLicenseServerFactory()
        {
            licenseServerFactory = DEFAULT_FACTORY;
        }

        internal static ILicenseServerFactory GetLicenseServerFactory()
        {
            return licenseServerFactory;
        }

        private static readonly ILicenseServerFactory DEFAULT_FACTORY = LicenseServerFactory.GetInstance();
        /// <summary>
        /// Static initializers run in textual order, so DEFAULT_FACTORY above is already assigned
        /// when this field copies it; swapping the two lines would leave this field null at start.
        /// </summary>
        private static ILicenseServerFactory licenseServerFactory = DEFAULT_FACTORY;
    }
}
