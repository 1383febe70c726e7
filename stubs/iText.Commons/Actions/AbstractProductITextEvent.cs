// Stand-in for iText.Commons (not served by any registry here): the product event base 008's statistics events derive from.
using System;
using iText.Commons.Actions.Data;

namespace iText.Commons.Actions {
    /// <summary>An event raised on behalf of one product.</summary>
    public abstract class AbstractProductITextEvent : IEvent {
        private readonly ProductData productData;

        protected AbstractProductITextEvent(ProductData productData) {
            if (productData == null) {
                throw new ArgumentNullException(nameof(productData));
            }
            this.productData = productData;
        }

        public ProductData GetProductData() {
            return productData;
        }

        public String GetProductName() {
            return productData.GetProductName();
        }
    }
}
