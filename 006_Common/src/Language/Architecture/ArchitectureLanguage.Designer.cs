namespace Common.Language.Architecture {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ArchitectureLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public ArchitectureLanguage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Common.Language.Architecture.ArchitectureLanguage", typeof(ArchitectureLanguage).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to elevation.
        /// </summary>
        public string Elevation {
            get {
                return ResourceManager.GetString("Elevation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to elevations.
        /// </summary>
        public string Elevations {
            get {
                return ResourceManager.GetString("Elevations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to floor plans.
        /// </summary>
        public string FloorPlans {
            get {
                return ResourceManager.GetString("FloorPlans", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to grid line.
        /// </summary>
        public string GridLine {
            get {
                return ResourceManager.GetString("GridLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to grid lines.
        /// </summary>
        public string GridLines {
            get {
                return ResourceManager.GetString("GridLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to storey.
        /// </summary>
        public string Storey {
            get {
                return ResourceManager.GetString("Storey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to storeys.
        /// </summary>
        public string Storeys {
            get {
                return ResourceManager.GetString("Storeys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to structural plans.
        /// </summary>
        public string StructuralPlans {
            get {
                return ResourceManager.GetString("StructuralPlans", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to surface load plans.
        /// </summary>
        public string SurfaceLoadPlans {
            get {
                return ResourceManager.GetString("SurfaceLoadPlans", resourceCulture);
            }
        }
    }
}
