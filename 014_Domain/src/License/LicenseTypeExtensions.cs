/*
 * Classifies license types. Full and Viewer count as commercial, only Viewer as view mode and only
 * Educational as educational, while Full and Educational allow calculation. Unknown passes none of
 * these checks.
 */
namespace Domain.License
{
    public static class LicenseTypeExtensions
    {
        public static bool IsCommercial(this LicenseType licenseType)
        {
            switch (licenseType)
            {
                case LicenseType.Full:
                case LicenseType.Viewer:
                    return true;
                case LicenseType.Educational:
                case LicenseType.Unknown:
                // Any value not listed, including an undefined cast value, is treated as
                // non-commercial.
                default:
                    return false;
            }
        }

        public static bool IsViewMode(this LicenseType licenseType) => licenseType == LicenseType.Viewer;
        
        public static bool IsEducational(this LicenseType licenseType) => licenseType == LicenseType.Educational;

        public static bool CanCalculate(this LicenseType licenseType) => 
            licenseType == LicenseType.Full || licenseType == LicenseType.Educational;
    }
}
