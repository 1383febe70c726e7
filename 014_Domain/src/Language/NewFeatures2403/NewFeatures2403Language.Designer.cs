namespace Domain.Language.NewFeatures2403 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NewFeatures2403Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public NewFeatures2403Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.NewFeatures2403.NewFeatures2403Language", typeof(NewFeatures2403Language).Assembly);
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
        
        public string CalculationDescription {
            get {
                return ResourceManager.GetString("CalculationDescription", resourceCulture);
            }
        }
        
        public string CalculationSelectionDescription {
            get {
                return ResourceManager.GetString("CalculationSelectionDescription", resourceCulture);
            }
        }
        
        public string CalculationSelectionSubtitle {
            get {
                return ResourceManager.GetString("CalculationSelectionSubtitle", resourceCulture);
            }
        }
        
        public string CalculationTitle {
            get {
                return ResourceManager.GetString("CalculationTitle", resourceCulture);
            }
        }
        
        public string ElevationExport {
            get {
                return ResourceManager.GetString("ElevationExport", resourceCulture);
            }
        }
        
        public string ElevationExportExampleText {
            get {
                return ResourceManager.GetString("ElevationExportExampleText", resourceCulture);
            }
        }
        
        public string ElevationExportExampleTitle {
            get {
                return ResourceManager.GetString("ElevationExportExampleTitle", resourceCulture);
            }
        }
        
        public string ElevationExportHowTo {
            get {
                return ResourceManager.GetString("ElevationExportHowTo", resourceCulture);
            }
        }
        
        public string ElevationExportTitle {
            get {
                return ResourceManager.GetString("ElevationExportTitle", resourceCulture);
            }
        }
        
        public string Restart {
            get {
                return ResourceManager.GetString("Restart", resourceCulture);
            }
        }
        
        public string RestartDescription {
            get {
                return ResourceManager.GetString("RestartDescription", resourceCulture);
            }
        }
        
        public string SaveStruXML {
            get {
                return ResourceManager.GetString("SaveStruXML", resourceCulture);
            }
        }
        
        public string SaveStruXMLDescription {
            get {
                return ResourceManager.GetString("SaveStruXMLDescription", resourceCulture);
            }
        }
        
        public string StruXMLGuid {
            get {
                return ResourceManager.GetString("StruXMLGuid", resourceCulture);
            }
        }
    }
}
