namespace Domain.Language.NewFeatures2502 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NewFeatures2502Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public NewFeatures2502Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.NewFeatures2502.NewFeatures2502Language", typeof(NewFeatures2502Language).Assembly);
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
        
        public string BulletPointViewerPerformance1 {
            get {
                return ResourceManager.GetString("BulletPointViewerPerformance1", resourceCulture);
            }
        }
        
        public string BulletPointViewerPerformance2 {
            get {
                return ResourceManager.GetString("BulletPointViewerPerformance2", resourceCulture);
            }
        }
        
        public string ConsistentNamingExport {
            get {
                return ResourceManager.GetString("ConsistentNamingExport", resourceCulture);
            }
        }
        
        public string ConsistentNamingExportText {
            get {
                return ResourceManager.GetString("ConsistentNamingExportText", resourceCulture);
            }
        }
        
        public string ViewerPerformanceText1 {
            get {
                return ResourceManager.GetString("ViewerPerformanceText1", resourceCulture);
            }
        }
        
        public string ViewerPerformanceText2 {
            get {
                return ResourceManager.GetString("ViewerPerformanceText2", resourceCulture);
            }
        }
        
        public string ViewerPerformanceTitle {
            get {
                return ResourceManager.GetString("ViewerPerformanceTitle", resourceCulture);
            }
        }
    }
}
