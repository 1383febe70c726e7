namespace Domain.Language.NewFeatures2303 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NewFeatures2303Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public NewFeatures2303Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.NewFeatures2303.NewFeatures2303Language", typeof(NewFeatures2303Language).Assembly);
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
        
        public string DeselectExcel {
            get {
                return ResourceManager.GetString("DeselectExcel", resourceCulture);
            }
        }
        
        public string DeselectExcelTitle {
            get {
                return ResourceManager.GetString("DeselectExcelTitle", resourceCulture);
            }
        }
        
        public string ExampleExcel {
            get {
                return ResourceManager.GetString("ExampleExcel", resourceCulture);
            }
        }
        
        public string ExcelExportTitle {
            get {
                return ResourceManager.GetString("ExcelExportTitle", resourceCulture);
            }
        }
        
        public string ExportExcelIcon {
            get {
                return ResourceManager.GetString("ExportExcelIcon", resourceCulture);
            }
        }
        
        public string LanguageDescription1 {
            get {
                return ResourceManager.GetString("LanguageDescription1", resourceCulture);
            }
        }
        
        public string LanguageDescription2 {
            get {
                return ResourceManager.GetString("LanguageDescription2", resourceCulture);
            }
        }
        
        public string LanguageTitle {
            get {
                return ResourceManager.GetString("LanguageTitle", resourceCulture);
            }
        }
        
        public string MergePdfDescription1 {
            get {
                return ResourceManager.GetString("MergePdfDescription1", resourceCulture);
            }
        }
        
        public string MergePdfDescription2 {
            get {
                return ResourceManager.GetString("MergePdfDescription2", resourceCulture);
            }
        }
        
        public string MergePdfDescription3 {
            get {
                return ResourceManager.GetString("MergePdfDescription3", resourceCulture);
            }
        }
        
        public string MergePdfTitle {
            get {
                return ResourceManager.GetString("MergePdfTitle", resourceCulture);
            }
        }
        
        public string PlasticEngineDescription1 {
            get {
                return ResourceManager.GetString("PlasticEngineDescription1", resourceCulture);
            }
        }
        
        public string PlasticEngineDescription2 {
            get {
                return ResourceManager.GetString("PlasticEngineDescription2", resourceCulture);
            }
        }
        
        public string PlasticEngineDescription3 {
            get {
                return ResourceManager.GetString("PlasticEngineDescription3", resourceCulture);
            }
        }
        
        public string PlasticEngineTitle {
            get {
                return ResourceManager.GetString("PlasticEngineTitle", resourceCulture);
            }
        }
        
        public string SurfaceLoadDescription {
            get {
                return ResourceManager.GetString("SurfaceLoadDescription", resourceCulture);
            }
        }
        
        public string SurfaceLoadTitle {
            get {
                return ResourceManager.GetString("SurfaceLoadTitle", resourceCulture);
            }
        }
    }
}
