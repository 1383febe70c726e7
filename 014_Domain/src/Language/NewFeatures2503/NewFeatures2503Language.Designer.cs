namespace Domain.Language.NewFeatures2503 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NewFeatures2503Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public NewFeatures2503Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.NewFeatures2503.NewFeatures2503Language", typeof(NewFeatures2503Language).Assembly);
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
        
        public string CoverLoads {
            get {
                return ResourceManager.GetString("CoverLoads", resourceCulture);
            }
        }
        
        public string Creep {
            get {
                return ResourceManager.GetString("Creep", resourceCulture);
            }
        }
        
        public string ElementTypeSupport {
            get {
                return ResourceManager.GetString("ElementTypeSupport", resourceCulture);
            }
        }
        
        public string ImprovedLoadTraceability {
            get {
                return ResourceManager.GetString("ImprovedLoadTraceability", resourceCulture);
            }
        }
        
        public string LicenseText {
            get {
                return ResourceManager.GetString("LicenseText", resourceCulture);
            }
        }
        
        public string Licenseheader {
            get {
                return ResourceManager.GetString("Licenseheader", resourceCulture);
            }
        }
        
        public string LineSupports {
            get {
                return ResourceManager.GetString("LineSupports", resourceCulture);
            }
        }
        
        public string MaterialLoadTitle {
            get {
                return ResourceManager.GetString("MaterialLoadTitle", resourceCulture);
            }
        }
        
        public string NewCalculationMethodText {
            get {
                return ResourceManager.GetString("NewCalculationMethodText", resourceCulture);
            }
        }
        
        public string NewCalculationMethodTitle {
            get {
                return ResourceManager.GetString("NewCalculationMethodTitle", resourceCulture);
            }
        }
        
        public string OptionalSetting {
            get {
                return ResourceManager.GetString("OptionalSetting", resourceCulture);
            }
        }
        
        public string PointSupports {
            get {
                return ResourceManager.GetString("PointSupports", resourceCulture);
            }
        }
        
        public string PoissionsRatio {
            get {
                return ResourceManager.GetString("PoissionsRatio", resourceCulture);
            }
        }
        
        public string ProfiledPlates {
            get {
                return ResourceManager.GetString("ProfiledPlates", resourceCulture);
            }
        }
        
        public string SimplifiedConcrete {
            get {
                return ResourceManager.GetString("SimplifiedConcrete", resourceCulture);
            }
        }
        
        public string StruXMLExportEnhancements {
            get {
                return ResourceManager.GetString("StruXMLExportEnhancements", resourceCulture);
            }
        }
        
        public string SupportExport {
            get {
                return ResourceManager.GetString("SupportExport", resourceCulture);
            }
        }
        
        public string SurfaceSupports {
            get {
                return ResourceManager.GetString("SurfaceSupports", resourceCulture);
            }
        }
        
        public string TimberToStruxml {
            get {
                return ResourceManager.GetString("TimberToStruxml", resourceCulture);
            }
        }
        
        public string nonVertical {
            get {
                return ResourceManager.GetString("nonVertical", resourceCulture);
            }
        }
    }
}
