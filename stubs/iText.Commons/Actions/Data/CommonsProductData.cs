// Stand-in for iText.Commons (not served by any registry here): the commons module's own data, version 8.0.5.
namespace iText.Commons.Actions.Data {
    /// <summary>Data of the commons module; 008 requires its version to be at least 8.0.0.</summary>
    public sealed class CommonsProductData {
        private static readonly ProductData COMMONS_PRODUCT_DATA = new ProductData("Commons", "commons", "8.0.5", 2000, 2024);

        private CommonsProductData() {
        }

        public static ProductData GetInstance() {
            return COMMONS_PRODUCT_DATA;
        }
    }
}
