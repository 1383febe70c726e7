/*
 * Verifies license file signatures against a certificate loaded once from an embedded resource
 * path. The signed content is rebuilt from the file itself: an unsigned copy is serialized to JSON
 * and every space, form feed, newline, carriage return and tab is stripped. A fixed prefix is then
 * prepended. CertificateWorker checks the file's signature over that string.
 */
using System;
using System.Text;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Licensefile;

namespace iText.Licensing.Base.Util {
    /// <summary>Utility class for working with signatures.</summary>
    public sealed class SigningUtil {
        /// <summary>
        /// These characters are stripped everywhere, including inside JSON string values; changing
        /// this set or the prefix changes the expected content and fails every existing signature.
        /// </summary>
        private static readonly char[] SPACES = new char[] { ' ', '\f', '\n', '\r', '\t' };

        private const String ITEXT_CERTIFICATE_RESOURCE_PATH = "com/itextpdf/licensing/base/itext-unified.cer";

        private static readonly CertificateWorker CERTIFICATE_WORKER = CertificateWorker
            .CreateCertificateWorker(ITEXT_CERTIFICATE_RESOURCE_PATH);

        private SigningUtil() {
        }

        /// <summary>Checks whether license file contains signature.</summary>
        /// <param name="toCheck">license file to check</param>
        /// <returns>true is signature is present, otherwise returns false</returns>
        public static bool IsSignedLicenseFile(LicenseFile toCheck) {
            try {
                // Returns true only if verification passes, so a present but invalid signature
                // also gives false.
                CheckSignature(toCheck);
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>Checks a signature in the license key.</summary>
        /// <param name="file">a license file to check</param>
        public static void CheckSignature(LicenseFile file) {
            if (file == null) {
                throw new LicenseKeyException("License file was corrupted.");
            }
            String expectedSignature = GetExpectedSignature(file);
            bool verificationPassed = false;
            try {
                // Any error raised by verification becomes a LicenseKeyException whose message
                // differs from that of a failed check.
                verificationPassed = CERTIFICATE_WORKER.Verify(expectedSignature, file.GetSignature());
            } catch (Exception) {
                throw new LicenseKeyException("Signature was corrupted.");
            }

            if (!verificationPassed) {
                throw new LicenseKeyException("License file was corrupted.");
            }
        }

        private static String GetExpectedSignature(LicenseFile licenseFile) {
            LicenseFile unsignedCopy = licenseFile.UnsignedCopy();

            // For an unsigned copy serializing to {"a": "b c"}, the verified text is the prefix
            // followed by {"a":"bc"}.
            return "SIGNATURE_PREFIX_PLACEHOLDER" + RemoveSpaces(JsonUtil.SerializeToString(unsignedCopy));
        }

        private static String RemoveSpaces(String value) {
            if (value == null) {
                return null;
            }
            StringBuilder xmlBuffer = new StringBuilder();
            foreach (char c in value.ToCharArray()) {
                if (!IsSpaceCharacter(c)) {
                    xmlBuffer.Append(c);
                }
            }

            return xmlBuffer.ToString();
        }

        private static bool IsSpaceCharacter(char c) {
            foreach (char spaceChar in SPACES) {
                if (spaceChar == c) {
                    return true;
                }
            }

            return false;
        }
    }
}
