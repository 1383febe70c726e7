/*
 * Registers, through EventManager events, which code namespaces belong to which licensed products,
 * and classifies license files as core or core-independent. The LicenseKey static constructor
 * calls RegisterWhitelistedNamespaces and then RegisterProductsContext before it registers
 * statistics handling. The two event classes below keep their arguments and pass them to the
 * base-class registration calls when EventManager runs DoAction.
 */
using System;
using iText.Commons.Actions;
using iText.Commons.Actions.Contexts;
using iText.Licensing.Base;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base {
    internal sealed class ProductManager {
        private const String PDF_CALLIGRAPH_NAMESPACE = "iText.Typography";

        private const String PDF_RENDER_NAMESPACE = "iText.Pdfrender";

        private const String PDF_OFFICE_NAMESPACE = "iText.Pdfoffice";

        private const String PDF_OPTIMIZER_NAMESPACE = "iText.Pdfoptimizer";

        private const String PDF_XFA_NAMESPACE = "iTextSharp.tool.xml";

        private const String DITO_NAMESPACE = "iText.Dito";

        private const String PDF_2_DATA_NAMESPACE = "iText.Pdf2Data";

        private const String PDF_CALLIGRAPH_PRODUCT = "pdfCalligraph";

        private const String PDF_RENDER_PRODUCT = "pdfRender";

        private const String PDF_OFFICE_PRODUCT = "pdfOffice";

        private const String PDF_XFA_PRODUCT = "pdfXfa";

        private const String PDF_OPTIMIZER_PRODUCT = "pdfOptimizer";

        private const String DITO_SDK_PRODUCT = "dito-sdk";

        private const String PDF_2_DATA_PRODUCT = "pdf2Data";

        private ProductManager() {
        }

        /// <summary>
        /// itext-core, dito-sdk and pdf2Data licenses can be loaded without an earlier core
        /// license. LicenseKey loads these first and refuses any other product until an itext-core
        /// license is loaded. A null file is reported as corrupted.
        /// </summary>
        internal static bool IsCoreOrCoreIndependentProduct(LicenseFile licenseFile) {
            if (licenseFile == null) {
                throw new LicenseKeyException("License file was corrupted.");
            }
            String product = licenseFile.GetProduct();
            return "itext-core".Equals(product) || DITO_SDK_PRODUCT.Equals(product
                ) || PDF_2_DATA_PRODUCT.Equals(product);
        }

        /// <summary>
        /// Each event maps a namespace list to a product list. The itext-core namespaces and
        /// iText.Html2pdf are each paired with two products, with pdfCalligraph as the second one.
        /// </summary>
        internal static void RegisterProductsContext() {
            EventManager.GetInstance().OnEvent(new UpdateContextManagerEvent(CollectionUtil.AsList(DITO_NAMESPACE), CollectionUtil.AsList
                (DITO_SDK_PRODUCT)));
            EventManager.GetInstance().OnEvent(new UpdateContextManagerEvent(CollectionUtil.AsList(PDF_2_DATA_NAMESPACE
                ), CollectionUtil.AsList(PDF_2_DATA_PRODUCT)));
            EventManager.GetInstance().OnEvent(new UpdateContextManagerEvent(CollectionUtil.AsList(PDF_CALLIGRAPH_NAMESPACE
                ), CollectionUtil.AsList(PDF_CALLIGRAPH_PRODUCT)));
            EventManager.GetInstance().OnEvent(new UpdateContextManagerEvent(CollectionUtil.AsList(PDF_RENDER_NAMESPACE
                ), CollectionUtil.AsList(PDF_RENDER_PRODUCT)));
            EventManager.GetInstance().OnEvent(new UpdateContextManagerEvent(CollectionUtil.AsList(PDF_XFA_NAMESPACE), 
                CollectionUtil.AsList(PDF_XFA_PRODUCT)));
            EventManager.GetInstance().OnEvent(new UpdateContextManagerEvent(CollectionUtil.AsList(PDF_OFFICE_NAMESPACE
                ), CollectionUtil.AsList(PDF_OFFICE_PRODUCT)));
            EventManager.GetInstance().OnEvent(new UpdateContextManagerEvent(CollectionUtil.AsList(PDF_OPTIMIZER_NAMESPACE
                ), CollectionUtil.AsList(PDF_OPTIMIZER_PRODUCT)));
            // This namespace list comes from NamespaceConstant in commons rather than from a local
            // constant like the other products.
            EventManager.GetInstance().OnEvent(new UpdateContextManagerEvent(NamespaceConstant.ITEXT_CORE_NAMESPACES, 
                CollectionUtil.AsList("itext-core", PDF_CALLIGRAPH_PRODUCT)));
            EventManager.GetInstance().OnEvent(new UpdateContextManagerEvent(CollectionUtil.AsList("iText.Html2pdf"), 
                CollectionUtil.AsList("pdfHtml", PDF_CALLIGRAPH_PRODUCT)));
        }

        /// <summary>
        /// Only the pdfXfa namespace is registered as internal here.
        /// </summary>
        internal static void RegisterWhitelistedNamespaces() {
            EventManager.GetInstance().OnEvent(new RegisterInternalNamespaceEvent(PDF_XFA_NAMESPACE));
        }
    }

    /// <summary>
    /// A configuration event that defers RegisterInternalNamespace until EventManager runs it; the
    /// namespace is captured when the event is constructed.
    /// </summary>
    internal sealed class RegisterInternalNamespaceEvent : AbstractITextConfigurationEvent {
        private readonly String @namespace;

        internal RegisterInternalNamespaceEvent(String @namespace) {
            this.@namespace = @namespace;
        }

        protected override void DoAction() {
            RegisterInternalNamespace(@namespace);
        }
    }

    /// <summary>
    /// Keeps references to the given collections, without making copies, and passes them to
    /// RegisterGenericContext when the event runs.
    /// </summary>
    internal sealed class UpdateContextManagerEvent : AbstractContextManagerConfigurationEvent {
        private readonly System.Collections.Generic.ICollection<String> namespaces;

        private readonly System.Collections.Generic.ICollection<String> productNames;

        internal UpdateContextManagerEvent(System.Collections.Generic.ICollection<String> namespaces, System.Collections.Generic.ICollection
            <String> productNames) {
            this.namespaces = namespaces;
            this.productNames = productNames;
        }

        protected override void DoAction() {
            RegisterGenericContext(namespaces, productNames);
        }
    }
}
