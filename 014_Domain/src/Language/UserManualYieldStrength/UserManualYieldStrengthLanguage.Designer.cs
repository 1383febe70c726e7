namespace Domain.Language.UserManualYieldStrength {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class UserManualYieldStrengthLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public UserManualYieldStrengthLanguage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.UserManualYieldStrength.UserManualYieldStrengthLanguage", typeof(UserManualYieldStrengthLanguage).Assembly);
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
        
        public string Density {
            get {
                return ResourceManager.GetString("Density", resourceCulture);
            }
        }
        
        public string Example {
            get {
                return ResourceManager.GetString("Example", resourceCulture);
            }
        }
        
        public string Finish {
            get {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        public string NewSteelMaterial {
            get {
                return ResourceManager.GetString("NewSteelMaterial", resourceCulture);
            }
        }
        
        public string NewYieldSteelMaterial {
            get {
                return ResourceManager.GetString("NewYieldSteelMaterial", resourceCulture);
            }
        }
        
        public string NewYieldSteelMaterialStrength {
            get {
                return ResourceManager.GetString("NewYieldSteelMaterialStrength", resourceCulture);
            }
        }
        
        public string NoticeLimit {
            get {
                return ResourceManager.GetString("NoticeLimit", resourceCulture);
            }
        }
        
        public string OpenTruss {
            get {
                return ResourceManager.GetString("OpenTruss", resourceCulture);
            }
        }
        
        public string PlasticLimit {
            get {
                return ResourceManager.GetString("PlasticLimit", resourceCulture);
            }
        }
        
        public string PlasticLimitsGeneral {
            get {
                return ResourceManager.GetString("PlasticLimitsGeneral", resourceCulture);
            }
        }
        
        public string RegularReinforcement {
            get {
                return ResourceManager.GetString("RegularReinforcement", resourceCulture);
            }
        }
        
        public string TrussDefaultSettings {
            get {
                return ResourceManager.GetString("TrussDefaultSettings", resourceCulture);
            }
        }
    }
}
