namespace Domain.Language.NewFeatures2305 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NewFeatures2305Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public NewFeatures2305Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.NewFeatures2305.NewFeatures2305Language", typeof(NewFeatures2305Language).Assembly);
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
        
        public string BackFEMTitle {
            get {
                return ResourceManager.GetString("BackFEMTitle", resourceCulture);
            }
        }
        
        public string BarText {
            get {
                return ResourceManager.GetString("BarText", resourceCulture);
            }
        }
        
        public string BeamColumnBullet11 {
            get {
                return ResourceManager.GetString("BeamColumnBullet11", resourceCulture);
            }
        }
        
        public string BeamColumnBullet12 {
            get {
                return ResourceManager.GetString("BeamColumnBullet12", resourceCulture);
            }
        }
        
        public string BeamColumnBullet2 {
            get {
                return ResourceManager.GetString("BeamColumnBullet2", resourceCulture);
            }
        }
        
        public string BeamColumnHeader {
            get {
                return ResourceManager.GetString("BeamColumnHeader", resourceCulture);
            }
        }
        
        public string BeamColumnText1 {
            get {
                return ResourceManager.GetString("BeamColumnText1", resourceCulture);
            }
        }
        
        public string BeamColumnText2 {
            get {
                return ResourceManager.GetString("BeamColumnText2", resourceCulture);
            }
        }
        
        public string DimensionLineText {
            get {
                return ResourceManager.GetString("DimensionLineText", resourceCulture);
            }
        }
        
        public string ElevationText {
            get {
                return ResourceManager.GetString("ElevationText", resourceCulture);
            }
        }
        
        public string ExportCorbelTitle {
            get {
                return ResourceManager.GetString("ExportCorbelTitle", resourceCulture);
            }
        }
        
        public string FloorPlan {
            get {
                return ResourceManager.GetString("FloorPlan", resourceCulture);
            }
        }
        
        public string FloorPlanText {
            get {
                return ResourceManager.GetString("FloorPlanText", resourceCulture);
            }
        }
        
        public string PointConnectionCorbelExample {
            get {
                return ResourceManager.GetString("PointConnectionCorbelExample", resourceCulture);
            }
        }
        
        public string PointConnectionStruXML {
            get {
                return ResourceManager.GetString("PointConnectionStruXML", resourceCulture);
            }
        }
        
        public string PointConnectionText {
            get {
                return ResourceManager.GetString("PointConnectionText", resourceCulture);
            }
        }
        
        public string RegularBeamTitle {
            get {
                return ResourceManager.GetString("RegularBeamTitle", resourceCulture);
            }
        }
        
        public string SelectionToStruXML {
            get {
                return ResourceManager.GetString("SelectionToStruXML", resourceCulture);
            }
        }
    }
}
