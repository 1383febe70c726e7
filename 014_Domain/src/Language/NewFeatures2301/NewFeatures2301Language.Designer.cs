namespace Domain.Language.NewFeatures2301 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NewFeatures2301Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public NewFeatures2301Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.NewFeatures2301.NewFeatures2301Language", typeof(NewFeatures2301Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public string CoverThickness {
            get {
                return ResourceManager.GetString("CoverThickness", resourceCulture);
            }
        }
        
        public string CoverThicknessIn3D {
            get {
                return ResourceManager.GetString("CoverThicknessIn3D", resourceCulture);
            }
        }
        
        public string CoverThicknessSettings1 {
            get {
                return ResourceManager.GetString("CoverThicknessSettings1", resourceCulture);
            }
        }
        
        public string CoverThicknessSettings2 {
            get {
                return ResourceManager.GetString("CoverThicknessSettings2", resourceCulture);
            }
        }
        
        public string ExportStruXMLDescription {
            get {
                return ResourceManager.GetString("ExportStruXMLDescription", resourceCulture);
            }
        }
        
        public string ExportStruXMLExample {
            get {
                return ResourceManager.GetString("ExportStruXMLExample", resourceCulture);
            }
        }
        
        public string ExportStruXMLEyeshotDescription {
            get {
                return ResourceManager.GetString("ExportStruXMLEyeshotDescription", resourceCulture);
            }
        }
        
        public string ExportStruXMLEyeshotTitle {
            get {
                return ResourceManager.GetString("ExportStruXMLEyeshotTitle", resourceCulture);
            }
        }
        
        public string ExportStruXMLTitle {
            get {
                return ResourceManager.GetString("ExportStruXMLTitle", resourceCulture);
            }
        }
        
        public string HeaderDescription {
            get {
                return ResourceManager.GetString("HeaderDescription", resourceCulture);
            }
        }
        
        public string HeaderTitle {
            get {
                return ResourceManager.GetString("HeaderTitle", resourceCulture);
            }
        }
        
        public string Mesh {
            get {
                return ResourceManager.GetString("Mesh", resourceCulture);
            }
        }
        
        public string MeshDescription {
            get {
                return ResourceManager.GetString("MeshDescription", resourceCulture);
            }
        }
        
        public string ShowUtilizationIn3D {
            get {
                return ResourceManager.GetString("ShowUtilizationIn3D", resourceCulture);
            }
        }
        
        public string StruXMLLimitationDescripton {
            get {
                return ResourceManager.GetString("StruXMLLimitationDescripton", resourceCulture);
            }
        }
        
        public string StruXMLLimitationTitle {
            get {
                return ResourceManager.GetString("StruXMLLimitationTitle", resourceCulture);
            }
        }
        
        public string TextOverlapDescription {
            get {
                return ResourceManager.GetString("TextOverlapDescription", resourceCulture);
            }
        }
        
        public string TextOverlapExampleText {
            get {
                return ResourceManager.GetString("TextOverlapExampleText", resourceCulture);
            }
        }
        
        public string TextOverlapTitle {
            get {
                return ResourceManager.GetString("TextOverlapTitle", resourceCulture);
            }
        }
        
        public string Utilization {
            get {
                return ResourceManager.GetString("Utilization", resourceCulture);
            }
        }
        
        public string UtilizationCombobox {
            get {
                return ResourceManager.GetString("UtilizationCombobox", resourceCulture);
            }
        }
        
        public string UtilizationSlider {
            get {
                return ResourceManager.GetString("UtilizationSlider", resourceCulture);
            }
        }
        
        public string WhyToUseExportToStruXML {
            get {
                return ResourceManager.GetString("WhyToUseExportToStruXML", resourceCulture);
            }
        }
        
        public string WhyToUseExportToStruXML2 {
            get {
                return ResourceManager.GetString("WhyToUseExportToStruXML2", resourceCulture);
            }
        }
    }
}
