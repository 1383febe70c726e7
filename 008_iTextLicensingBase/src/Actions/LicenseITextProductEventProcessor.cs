using System;
using iText.Commons.Actions.Processors;
using iText.Licensing.Base.Licensefile;

namespace iText.Licensing.Base.Actions {
    /// <summary>The processor of a product whose licence file is loaded; it holds that file.</summary>
    public sealed class LicenseITextProductEventProcessor : ITextProductEventProcessor {
        private readonly LicenseFile licenseFile;

        internal LicenseITextProductEventProcessor(LicenseFile licenseFile) {
            this.licenseFile = licenseFile;
        }

        public String GetProductName() {
            return licenseFile.GetProduct();
        }

        public LicenseFile GetLicenseFile() {
            return licenseFile;
        }
    }
}
