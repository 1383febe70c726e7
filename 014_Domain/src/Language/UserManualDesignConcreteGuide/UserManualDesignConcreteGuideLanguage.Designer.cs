namespace Domain.Language.UserManualDesignConcreteGuide {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class UserManualDesignConcreteGuideLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public UserManualDesignConcreteGuideLanguage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.UserManualDesignConcreteGuide.UserManualDesignConcreteGuideLanguage", typeof(UserManualDesignConcreteGuideLanguage).Assembly);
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
        
        public string Alphacc {
            get {
                return ResourceManager.GetString("Alphacc", resourceCulture);
            }
        }
        
        public string DataUsed {
            get {
                return ResourceManager.GetString("DataUsed", resourceCulture);
            }
        }
        
        public string DefaultConcreteTypes {
            get {
                return ResourceManager.GetString("DefaultConcreteTypes", resourceCulture);
            }
        }
        
        public string DefaultSettings {
            get {
                return ResourceManager.GetString("DefaultSettings", resourceCulture);
            }
        }
        
        public string LeftRight {
            get {
                return ResourceManager.GetString("LeftRight", resourceCulture);
            }
        }
        
        public string NewMaterial {
            get {
                return ResourceManager.GetString("NewMaterial", resourceCulture);
            }
        }
        
        public string OpenBarShell {
            get {
                return ResourceManager.GetString("OpenBarShell", resourceCulture);
            }
        }
        
        public string OpenMaterial {
            get {
                return ResourceManager.GetString("OpenMaterial", resourceCulture);
            }
        }
    }
}
