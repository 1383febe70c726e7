namespace Domain.Language.UserManualPage {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class UserManualPageLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public UserManualPageLanguage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.UserManualPage.UserManualPageLanguage", typeof(UserManualPageLanguage).Assembly);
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
        
        public string AnchorageYieldStrength {
            get {
                return ResourceManager.GetString("AnchorageYieldStrength", resourceCulture);
            }
        }
        
        public string ConcreteMaterial {
            get {
                return ResourceManager.GetString("ConcreteMaterial", resourceCulture);
            }
        }
        
        public string ConnectingAnchorages {
            get {
                return ResourceManager.GetString("ConnectingAnchorages", resourceCulture);
            }
        }
        
        public string Design {
            get {
                return ResourceManager.GetString("Design", resourceCulture);
            }
        }
        
        public string ElementModelling {
            get {
                return ResourceManager.GetString("ElementModelling", resourceCulture);
            }
        }
        
        public string Guides {
            get {
                return ResourceManager.GetString("Guides", resourceCulture);
            }
        }
        
        public string Theory {
            get {
                return ResourceManager.GetString("Theory", resourceCulture);
            }
        }
    }
}
