// Stand-in for iText.Commons (not served by any registry here): the product data 008 reads.
using System;

namespace iText.Commons.Actions.Data {
    /// <summary>Name, version and copyright years of an iText module.</summary>
    public sealed class ProductData {
        private readonly String publicProductName;
        private readonly String productName;
        private readonly String version;
        private readonly int sinceCopyrightYear;
        private readonly int toCopyrightYear;

        public ProductData(String publicProductName, String productName, String version, int sinceCopyrightYear, int toCopyrightYear) {
            this.publicProductName = publicProductName;
            this.productName = productName;
            this.version = version;
            this.sinceCopyrightYear = sinceCopyrightYear;
            this.toCopyrightYear = toCopyrightYear;
        }

        public String GetProductName() {
            return productName;
        }

        public String GetVersion() {
            return version;
        }
    }
}
