// Stand-in for iText.Commons (not served by any registry here): the product names 008 checks.
using System;
using System.Collections.Generic;

namespace iText.Commons.Actions {
    public static class ProductNameConstant {
        public const String ITEXT_CORE = "itext-core";

        public const String PDF_HTML = "pdfHtml";

        /// <summary>The products that have an open-source (AGPL) mode to fall back to.</summary>
        public static readonly ISet<String> PRODUCT_NAMES = new System.Collections.Generic.HashSet<String> { ITEXT_CORE, PDF_HTML };
    }
}
