using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using iText.Licensing.Base.Exceptions;

namespace iText.Licensing.Base.Util {
    /// <summary>The Utility class for certificates using in license validation process.</summary>
    public sealed class CertificateWorker {
        /// <summary>
        /// Only the public RSA parameters are kept. Each verification imports them into a new
        /// provider.
        /// </summary>
        private readonly RSAParameters? publicKey;

        private CertificateWorker(RSAParameters? publicKey) {
            this.publicKey = publicKey;
        }

        /// <summary>Receives a certificate from path.</summary>
        /// <param name="certPath">the path to the certificate</param>
        /// <returns>instance of CertificateWorker class</returns>
        public static CertificateWorker CreateCertificateWorker(String certPath) {
            return CreateCertificateWorker(ResourceUtil.GetResourceStream(certPath));
        }

        /// <summary>Receives a certificate from InputStream</summary>
        /// <param name="certInputStream">the stream with certificate</param>
        /// <returns>instance of CertificateWorker class</returns>
        public static CertificateWorker CreateCertificateWorker(System.IO.Stream certInputStream) {
            RSAParameters? publicKey = null;
            try {
                if (certInputStream == null) {
                    throw new LicenseKeyException("Certificate not found.");
                }
                // Reads byte by byte until -1, so the whole stream is consumed before the
                // certificate is parsed.
                List<Byte> list = new List<Byte>();
                int data;
                while ((data = certInputStream.ReadByte()) != -1) {
                    list.Add((byte)data);
                }
                X509Certificate2 cert = new X509Certificate2(list.ToArray());
                RSACryptoServiceProvider rsa = cert.PublicKey.Key as RSACryptoServiceProvider;
                publicKey = rsa.ExportParameters(false);
            }
            catch (LicenseKeyException) {
                throw;
            }
            catch (Exception e) {
                throw new LicenseKeyException("Invalid public key.", e);
            }
            finally {
                // The stream is always closed, including when the certificate is invalid. A
                // failure while closing also becomes a LicenseKeyException.
                try {
                    if (certInputStream != null) {
                        certInputStream.Close();
                    }
                }
                catch (IOException e) {
                    throw new LicenseKeyException(e.Message);
                }
            }
            if (publicKey == null) {
                throw new LicenseKeyException("Certificate not found.");
            }
            return new CertificateWorker(publicKey);
        }

        /// <summary>Compares decoded signature and received signature.</summary>
        /// <param name="decodedString">signature which is contained in license file</param>
        /// <param name="encodedSignature">signature from the license key</param>
        /// <returns>true if signatures are equal</returns>
        public bool Verify(String decodedString, String encodedSignature) {
            // Hashes the UTF-8 bytes of the text with SHA-1 and checks them against the
            // Base64-decoded signature. Malformed Base64 throws a FormatException instead of
            // returning false.
            RSACryptoServiceProvider csp = new RSACryptoServiceProvider();
            csp.ImportParameters(publicKey.Value);
            return csp.VerifyData(Encoding.UTF8.GetBytes(decodedString), SHA1.Create(), Convert.FromBase64String(encodedSignature
                ));
        }
    }
}
