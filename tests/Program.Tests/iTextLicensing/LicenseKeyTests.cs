using System.IO;
using System.Text;
using iText.Licensing.Base;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Reporting;
using Xunit;

namespace Program.Tests.iTextLicensing
{
    /// <summary>
    /// Loading an iText licence file through LicenseKey, the way FluentPDF's PdfITextLicense
    /// does. No key exists here, so every load must be refused and nothing gets loaded.
    /// </summary>
    public class LicenseKeyTests
    {
        /// <summary>
        /// A fresh UTF-8 stream per call, read from its start.
        /// </summary>
        private static Stream Text(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        /// <summary>
        /// Well-formed and complete apart from any signature, so its refusal does not come from
        /// parsing.
        /// </summary>
        private const string UnsignedCoreLicense =
            "{\"product\":\"itext-core\",\"key\":\"k-1\",\"creationDate\":\"2024-01-01\"," +
            "\"expirationDate\":\"2099-12-31\",\"licenseType\":\"production\",\"onExpiration\":\"fail\"," +
            "\"licensee\":{\"company\":\"C\",\"name\":\"N\",\"email\":\"e@example.com\"}}";

        [Fact]
        public void UnsignedLicenceFileIsRefusedAndNothingIsLoaded()
        {
            Assert.Throws<LicenseKeyException>(() => LicenseKey.LoadLicenseFile(Text(UnsignedCoreLicense)));

            // A refused load must leave no licence loaded for the product.
            Assert.Null(LicenseKey.GetLoadedLicenseInfo("itext-core"));
        }

        [Fact]
        public void MalformedLicenceFileFailsParsing()
        {
            var e = Assert.Throws<LicenseKeyException>(
                () => LicenseKey.LoadLicenseFile(Text("{\"product\":\"itext-core\",\"key\":")));

            // The JSON parse error is kept as the inner exception.
            Assert.IsAssignableFrom<Newtonsoft.Json.JsonException>(e.InnerException);
        }

        [Fact]
        public void OldXmlLicenceIsRefusedWithTheFormatHint()
        {
            var e = Assert.Throws<LicenseKeyException>(
                () => LicenseKey.LoadLicenseFile(Text("<license><key>1</key></license>")));

            Assert.Contains("old xml-based license", e.Message);
        }

        [Fact]
        public void AddOnLicenceIsRefusedWhileNoCoreLicenceIsLoaded()
        {
            var e = Assert.Throws<LicenseKeyException>(
                () => LicenseKey.LoadLicenseFile(Text(UnsignedCoreLicense.Replace("itext-core", "pdfHtml"))));

            Assert.Contains("iText Core has not been loaded", e.Message);
        }

        [Fact]
        public void RemoteReportingIsRefusedWhenTheLicenceServerTakesNoReport()
        {
            var e = Assert.Throws<LicenseKeyException>(() => LicenseKeyReportingConfigurer.UseRemoteReporting());

            Assert.Equal("Cannot send data to remote reporting server", e.Message);
        }

        [Fact]
        public void CommonsVersionBelowEightIsRejected()
        {
            // Major version 7 is refused, while 8.0.0 must pass without throwing.
            Assert.Throws<LicenseKeyException>(() => CommonsVersionChecker.CheckVersion("7.2.5"));
            CommonsVersionChecker.CheckVersion("8.0.0");
        }
    }
}
