namespace Domain.Language.SplitBeamSubtitle {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class SplitBeamSubtitleLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public SplitBeamSubtitleLanguage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.SplitBeamSubtitle.SplitBeamSubtitleLanguage", typeof(SplitBeamSubtitleLanguage).Assembly);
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
        
        public string ContinueSplit {
            get {
                return ResourceManager.GetString("ContinueSplit", resourceCulture);
            }
        }
        
        public string FinishRegion {
            get {
                return ResourceManager.GetString("FinishRegion", resourceCulture);
            }
        }
        
        public string ModifyRegion {
            get {
                return ResourceManager.GetString("ModifyRegion", resourceCulture);
            }
        }
        
        public string PickPoint1 {
            get {
                return ResourceManager.GetString("PickPoint1", resourceCulture);
            }
        }
        
        public string PickPoint2 {
            get {
                return ResourceManager.GetString("PickPoint2", resourceCulture);
            }
        }
        
        public string RightClickElement {
            get {
                return ResourceManager.GetString("RightClickElement", resourceCulture);
            }
        }
        
        public string Shift {
            get {
                return ResourceManager.GetString("Shift", resourceCulture);
            }
        }
        
        public string SplitRegionPolyline {
            get {
                return ResourceManager.GetString("SplitRegionPolyline", resourceCulture);
            }
        }
        
        public string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
