/*
 * Provides application details for display, read from the executing assembly's file and the
 * license accessor, and a collector of elements whose results must be mirrored. For the collector,
 * call Error for each element, then FixResults, which fixes every recorded element and empties the
 * set.
 */
namespace WelveTia
{
    public class ApplicationInformation : Common.InversionOfControl.IApplicationInformation
    {
        private readonly Domain.License.ILicenseSystemAccessor licenseSystemAccessor;
        public string Copyright { get; } = $"{Common.ExtensionMethods.ExtensionMethods.UppercaseFirst(Common.InversionOfControl.Base.IoC.Get<Common.Language.About.AboutLanguage>().Copyright)} ©";
        public string Icon { get; set; } = "FEMDesignLogo";
        public string CompanyName { get; } = "PribeDex AB";
        public string CompanyURL { get; } = "https://pribedex.example/";
        public System.DateTime CreationDate { get; } = System.IO.File.GetCreationTime(System.Reflection.Assembly.GetExecutingAssembly().Location);
        public bool HasUserManual { get; set; } = true;
        public ApplicationInformation(Domain.License.ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.licenseSystemAccessor = licenseSystemAccessor;
            var applicationInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            Version = applicationInfo.FileVersion;
        }
        /// <summary>
        /// This is evaluated on every read and waits synchronously for the license-dependent name
        /// suffix.
        /// </summary>
        public string Name => $"PREFAB {licenseSystemAccessor.Current.GetApplicationNameExtensionAsync().Result}";
        public string Version { get; }
    }

    public class FixResultRotation
    {
        readonly Domain.UnitOfWork.IUnitOfWork unitOfWork;
        /// <summary>
        /// Only true values are ever stored, so the presence of a key means that element needs
        /// fixing.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<System.Guid, bool> errors = new System.Collections.Generic.Dictionary<System.Guid, bool>();
        public FixResultRotation(Domain.UnitOfWork.IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public void Clear()
        {
            errors.Clear();
        }
        /// <summary>
        /// Counterclockwise reports are dropped, and repeated clockwise reports for one element
        /// collapse into a single entry.
        /// </summary>
        public void Error(System.Guid elementGuid, bool isClockwise)
        {
            if (isClockwise)
                errors[elementGuid] = true;
        }
        public void FixResults()
        {
            foreach (var keyValuePair in errors)
            {
                if (keyValuePair.Value)
                    Fix(keyValuePair.Key);
            }
            Clear();
        }
        public void Fix(System.Guid elementGuid)
        {
            foreach (var result in unitOfWork.FEMResultRepository.GetAllFEMResultOnElement(elementGuid))
            {
                foreach (var line in result.LineResults)
                {
                    // Negating X and Z but not Y mirrors each vector, so Force (2, 5, -3) becomes
                    // (-2, 5, 3). Running Fix twice restores the original values.
                    line.Force.X *= -1;
                    line.Force.Z *= -1;
                    line.Moment.X *= -1;
                    line.Moment.Z *= -1;
                }
            }
        }
    }
}
