// Stand-in for iText.Commons (not served by any registry here): the core namespaces 008 links to the core licence.
using System;
using System.Collections.Generic;

namespace iText.Commons.Actions {
    public static class NamespaceConstant {
        /// <summary>The namespaces of the iText core modules.</summary>
        public static readonly IList<String> ITEXT_CORE_NAMESPACES = new List<String> {
            "iText.Commons", "iText.IO", "iText.Kernel", "iText.Layout", "iText.Svg", "iText.Forms",
            "iText.Barcodes", "iText.StyledXmlParser", "iText.Signatures", "iText.Pdfa", "iText.Pdfua"
        }.AsReadOnly();
    }
}
