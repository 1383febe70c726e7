namespace Domain.Language.StepByStepAssignLoadToStructure {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StepByStepAssignLoadToStructureLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public StepByStepAssignLoadToStructureLanguage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.StepByStepAssignLoadToStructure.StepByStepAssignLoadToStructureLanguage", typeof(StepByStepAssignLoadToStructureLanguage).Assembly);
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
        
        public string ClickAssignLoadToStructure {
            get {
                return ResourceManager.GetString("ClickAssignLoadToStructure", resourceCulture);
            }
        }
        
        public string ClickAssignLoadsToStructure {
            get {
                return ResourceManager.GetString("ClickAssignLoadsToStructure", resourceCulture);
            }
        }
        
        public string ClickLineBySelection {
            get {
                return ResourceManager.GetString("ClickLineBySelection", resourceCulture);
            }
        }
        
        public string ClickLoadAndElement {
            get {
                return ResourceManager.GetString("ClickLoadAndElement", resourceCulture);
            }
        }
        
        public string ClickOnLineload {
            get {
                return ResourceManager.GetString("ClickOnLineload", resourceCulture);
            }
        }
        
        public string LoadChangesColor {
            get {
                return ResourceManager.GetString("LoadChangesColor", resourceCulture);
            }
        }
        
        public string RightClickLines {
            get {
                return ResourceManager.GetString("RightClickLines", resourceCulture);
            }
        }
        
        public string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
