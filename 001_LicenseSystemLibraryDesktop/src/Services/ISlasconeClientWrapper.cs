using Slascone.Client;
using Slascone.Client.Xml;

namespace LicenseSystemLibrary.Desktop.Services
{
    /// <summary>
    /// Adds file signature checks and license and activation file reading on top of the Core
    /// wrapper.
    /// </summary>
    public interface ISlasconeClientWrapper : Core.Services.ISlasconeClientWrapper
    {
        /// <summary>
        /// Verifies the signature of a file.
        /// </summary>
        /// <param name="path">File path.</param>
        /// <returns>
        /// True if the signature is valid, false if not.
        /// </returns>
        bool IsFileSignatureValid(string path);

        /// <summary>
        /// Reads a license file.
        /// </summary>
        /// <param name="path">File path.</param>
        /// <returns>
        /// License info
        /// </returns>
        LicenseInfoDto ReadLicenseFile(string path);

        /// <summary>
        /// Reports whether the given version is allowed under the license's release terms.
        /// </summary>
        bool IsReleaseCompliant(LicenseInfoDto license, string version);

        /// <summary>
        /// Reads an activation file.
        /// </summary>
        /// <param name="path">File path.</param>
        /// <returns>
        /// Activation dto.
        /// </returns>
        ActivationDto ReadActivationFile(string path);

        /// <summary>
        /// Returns the offline license inside an ApiResponse, so callers must inspect the response
        /// rather than assume a value.
        /// </summary>
        ApiResponse<LicenseInfoDto> GetOfflineLicense();
    }
}
