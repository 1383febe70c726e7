/*
 * Marks project files with one of three fixed identifier strings, chosen from the current license
 * and viewer mode, and reads a file's mark back to decide whether this install may open it.
 * GetScrambler picks the string to write. GetLicense maps a stored string to a license type
 * through Type. IsValid compares that type with whether the current license is commercial. Each
 * license check blocks on the asynchronous license query by reading Result.
 */
using System;
using Common.FileManagement;
using Common.Implementations;
using Common.Services.ProjectInformation;
using Domain.License;

namespace PREFAB.Implementations.Domain.File.IO.Dimension
{
    public class Scrambler
    {
        private readonly IDefaultProjectInformationRepository defaultProjectInformationRepository;
        private readonly ILicenseSystemAccessor licenseSystemAccessor;

        public Scrambler(IDefaultProjectInformationRepository defaultProjectInformationRepository, ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.defaultProjectInformationRepository = defaultProjectInformationRepository;
            this.licenseSystemAccessor = licenseSystemAccessor;
        }

        private readonly string studentScrambler = new Guid("ad365a15-061b-468d-9175-f88b4f3e78a9").ToString();
        private readonly string viewerScrambler = new Guid("bd365a15-061b-468d-9175-f88b4f3e78a9").ToString();
        private readonly string defaultScrambler = new Guid("cd365a15-061b-468d-9175-f88b4f3e78a9").ToString();

        public string GetScrambler()
        {
            // A non-commercial license is checked before viewer mode, so a non-commercial install
            // in viewer mode still gets the student string.
            if (!licenseSystemAccessor.Current.IsCommercialAsync().Result)
            {
                return studentScrambler;
            }

            if (defaultProjectInformationRepository.GetIsInViewerMode())
            {
                return viewerScrambler;
            }

            return defaultScrambler;
        }

        public bool IsValid(string filePath)
        {
            switch (GetLicense(filePath))
            {
                // Full and viewer files open only under a commercial license, and educational
                // files open only under a non-commercial one.
                case LicenseType.Full:
                    return licenseSystemAccessor.Current.IsCommercialAsync().Result;
                case LicenseType.Viewer:
                    return licenseSystemAccessor.Current.IsCommercialAsync().Result;
                case LicenseType.Educational:
                    return !licenseSystemAccessor.Current.IsCommercialAsync().Result;
                default:
                    // Type only ever returns Full, Viewer or Educational, so a value from
                    // GetLicense never reaches this branch.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public LicenseType GetLicense(string filePath)
        {
            return Type(FileCompressor.GetScrambler(filePath));
        }

        private LicenseType Type(string guid)
        {
            // A null or empty stored string counts as Full, so a file with no mark is treated like
            // one saved under a commercial license.
            if (string.Equals(defaultScrambler, guid) || string.IsNullOrEmpty(guid))
            {
                return LicenseType.Full;
            }

            if (string.Equals(viewerScrambler, guid))
            {
                return LicenseType.Viewer;
            }

            // Any other string maps to Educational, not just the student one.
            return LicenseType.Educational;
        }
    }
}
