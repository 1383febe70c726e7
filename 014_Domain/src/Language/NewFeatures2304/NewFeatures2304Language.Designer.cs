namespace Domain.Language.NewFeatures2304 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NewFeatures2304Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public NewFeatures2304Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.NewFeatures2304.NewFeatures2304Language", typeof(NewFeatures2304Language).Assembly);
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
        
        public string DynamicTableTitle {
            get {
                return ResourceManager.GetString("DynamicTableTitle", resourceCulture);
            }
        }
        
        public string GridToolTip {
            get {
                return ResourceManager.GetString("GridToolTip", resourceCulture);
            }
        }
        
        public string InternalForces {
            get {
                return ResourceManager.GetString("InternalForces", resourceCulture);
            }
        }
        
        public string TableOfContentBarElements {
            get {
                return ResourceManager.GetString("TableOfContentBarElements", resourceCulture);
            }
        }
        
        public string TableOfContentTittle {
            get {
                return ResourceManager.GetString("TableOfContentTittle", resourceCulture);
            }
        }
    }
}
