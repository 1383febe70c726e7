namespace Domain.Language.UserManualPlasticOptimization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class UserManualPlasticOptimizationLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public UserManualPlasticOptimizationLanguage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.UserManualPlasticOptimization.UserManualPlasticOptimizationLanguage", typeof(UserManualPlasticOptimizationLanguage).Assembly);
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
        
        public string Anchorage {
            get {
                return ResourceManager.GetString("Anchorage", resourceCulture);
            }
        }
        
        public string EdgeConnectionLimitsFormula {
            get {
                return ResourceManager.GetString("EdgeConnectionLimitsFormula", resourceCulture);
            }
        }
        
        public string EdgeConnectionUtilization {
            get {
                return ResourceManager.GetString("EdgeConnectionUtilization", resourceCulture);
            }
        }
        
        public string InPlane {
            get {
                return ResourceManager.GetString("InPlane", resourceCulture);
            }
        }
        
        public string LinearProgramming {
            get {
                return ResourceManager.GetString("LinearProgramming", resourceCulture);
            }
        }
        
        public string LinearProgrammingDescription {
            get {
                return ResourceManager.GetString("LinearProgrammingDescription", resourceCulture);
            }
        }
        
        public string PlasticLimits {
            get {
                return ResourceManager.GetString("PlasticLimits", resourceCulture);
            }
        }
        
        public string PlasticityRedistribution {
            get {
                return ResourceManager.GetString("PlasticityRedistribution", resourceCulture);
            }
        }
        
        public string ReamainingCapacity {
            get {
                return ResourceManager.GetString("ReamainingCapacity", resourceCulture);
            }
        }
        
        public string ResultsFEMDesign {
            get {
                return ResourceManager.GetString("ResultsFEMDesign", resourceCulture);
            }
        }
        
        public string ShellPlasticLimit {
            get {
                return ResourceManager.GetString("ShellPlasticLimit", resourceCulture);
            }
        }
        
        public string ShellUtilization {
            get {
                return ResourceManager.GetString("ShellUtilization", resourceCulture);
            }
        }
        
        public string StaticallyAdmissible {
            get {
                return ResourceManager.GetString("StaticallyAdmissible", resourceCulture);
            }
        }
        
        public string SystemUtilization {
            get {
                return ResourceManager.GetString("SystemUtilization", resourceCulture);
            }
        }
        
        public string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public string UncriticalSLS {
            get {
                return ResourceManager.GetString("UncriticalSLS", resourceCulture);
            }
        }
        
        public string UtilizationSystem {
            get {
                return ResourceManager.GetString("UtilizationSystem", resourceCulture);
            }
        }
    }
}
