namespace Domain.Language.UserManualCoverThickness {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class UserManualCoverThicknessLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public UserManualCoverThicknessLanguage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.UserManualCoverThickness.UserManualCoverThicknessLanguage", typeof(UserManualCoverThicknessLanguage).Assembly);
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
        
        public string AddCoverThickness {
            get {
                return ResourceManager.GetString("AddCoverThickness", resourceCulture);
            }
        }
        
        public string CoverPlacement {
            get {
                return ResourceManager.GetString("CoverPlacement", resourceCulture);
            }
        }
        
        public string CoverThicknessExport {
            get {
                return ResourceManager.GetString("CoverThicknessExport", resourceCulture);
            }
        }
        
        public string CoverThicknessOption {
            get {
                return ResourceManager.GetString("CoverThicknessOption", resourceCulture);
            }
        }
        
        public string CoverThicknessSettings {
            get {
                return ResourceManager.GetString("CoverThicknessSettings", resourceCulture);
            }
        }
        
        public string DeadLoadsText {
            get {
                return ResourceManager.GetString("DeadLoadsText", resourceCulture);
            }
        }
        
        public string DeadloadFromCovers {
            get {
                return ResourceManager.GetString("DeadloadFromCovers", resourceCulture);
            }
        }
        
        public string EnableCoverThickness {
            get {
                return ResourceManager.GetString("EnableCoverThickness", resourceCulture);
            }
        }
        
        public string GeometrySettings {
            get {
                return ResourceManager.GetString("GeometrySettings", resourceCulture);
            }
        }
        
        public string MomentFromMovedLoads {
            get {
                return ResourceManager.GetString("MomentFromMovedLoads", resourceCulture);
            }
        }
        
        public string MomentFromMovedLoadsText {
            get {
                return ResourceManager.GetString("MomentFromMovedLoadsText", resourceCulture);
            }
        }
        
        public string ProjectedAndTrimmedLoads {
            get {
                return ResourceManager.GetString("ProjectedAndTrimmedLoads", resourceCulture);
            }
        }
        
        public string ProjectedAndTrimmedLoadsText1 {
            get {
                return ResourceManager.GetString("ProjectedAndTrimmedLoadsText1", resourceCulture);
            }
        }
        
        public string ProjectedAndTrimmedLoadsText2 {
            get {
                return ResourceManager.GetString("ProjectedAndTrimmedLoadsText2", resourceCulture);
            }
        }
        
        public string SettingsInProperties {
            get {
                return ResourceManager.GetString("SettingsInProperties", resourceCulture);
            }
        }
        
        public string VariableCoverThickness {
            get {
                return ResourceManager.GetString("VariableCoverThickness", resourceCulture);
            }
        }
        
        public string VariableCoverThicknessText {
            get {
                return ResourceManager.GetString("VariableCoverThicknessText", resourceCulture);
            }
        }
    }
}
