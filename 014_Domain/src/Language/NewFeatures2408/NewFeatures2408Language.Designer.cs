namespace Domain.Language.NewFeatures2408 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the form the StronglyTypedResourceBuilder gives, with the keys its callers read.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NewFeatures2408Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public NewFeatures2408Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Domain.Language.NewFeatures2408.NewFeatures2408Language", typeof(NewFeatures2408Language).Assembly);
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
        
        public string Benefits {
            get {
                return ResourceManager.GetString("Benefits", resourceCulture);
            }
        }
        
        public string Consistency {
            get {
                return ResourceManager.GetString("Consistency", resourceCulture);
            }
        }
        
        public string EdgeConnectionColorView {
            get {
                return ResourceManager.GetString("EdgeConnectionColorView", resourceCulture);
            }
        }
        
        public string EdgeConnectionElevationHeader {
            get {
                return ResourceManager.GetString("EdgeConnectionElevationHeader", resourceCulture);
            }
        }
        
        public string EdgeConnectionElevationLines {
            get {
                return ResourceManager.GetString("EdgeConnectionElevationLines", resourceCulture);
            }
        }
        
        public string EdgeConnectionElevationText {
            get {
                return ResourceManager.GetString("EdgeConnectionElevationText", resourceCulture);
            }
        }
        
        public string EdgeConnectionGeneral {
            get {
                return ResourceManager.GetString("EdgeConnectionGeneral", resourceCulture);
            }
        }
        
        public string EdgeConnectionHeader {
            get {
                return ResourceManager.GetString("EdgeConnectionHeader", resourceCulture);
            }
        }
        
        public string EdgeConnectionPlasticLimits {
            get {
                return ResourceManager.GetString("EdgeConnectionPlasticLimits", resourceCulture);
            }
        }
        
        public string EdgeConnectionStiffness {
            get {
                return ResourceManager.GetString("EdgeConnectionStiffness", resourceCulture);
            }
        }
        
        public string EdgeConnectionTableElevation {
            get {
                return ResourceManager.GetString("EdgeConnectionTableElevation", resourceCulture);
            }
        }
        
        public string EdgeConnectionText {
            get {
                return ResourceManager.GetString("EdgeConnectionText", resourceCulture);
            }
        }
        
        public string EdgeConnectionsColors {
            get {
                return ResourceManager.GetString("EdgeConnectionsColors", resourceCulture);
            }
        }
        
        public string ElementInformation {
            get {
                return ResourceManager.GetString("ElementInformation", resourceCulture);
            }
        }
        
        public string GoverningMemberForcesHeader {
            get {
                return ResourceManager.GetString("GoverningMemberForcesHeader", resourceCulture);
            }
        }
        
        public string GoverningMemberForcesText {
            get {
                return ResourceManager.GetString("GoverningMemberForcesText", resourceCulture);
            }
        }
        
        public string Identification {
            get {
                return ResourceManager.GetString("Identification", resourceCulture);
            }
        }
        
        public string LocationInformation {
            get {
                return ResourceManager.GetString("LocationInformation", resourceCulture);
            }
        }
        
        public string MemberForceHeader {
            get {
                return ResourceManager.GetString("MemberForceHeader", resourceCulture);
            }
        }
        
        public string MemberForceText1 {
            get {
                return ResourceManager.GetString("MemberForceText1", resourceCulture);
            }
        }
        
        public string MemberForceText2 {
            get {
                return ResourceManager.GetString("MemberForceText2", resourceCulture);
            }
        }
        
        public string PeakInternalForces {
            get {
                return ResourceManager.GetString("PeakInternalForces", resourceCulture);
            }
        }
        
        public string Purpose {
            get {
                return ResourceManager.GetString("Purpose", resourceCulture);
            }
        }
        
        public string PurposeText {
            get {
                return ResourceManager.GetString("PurposeText", resourceCulture);
            }
        }
        
        public string QualityControl {
            get {
                return ResourceManager.GetString("QualityControl", resourceCulture);
            }
        }
        
        public string SudokuHeader {
            get {
                return ResourceManager.GetString("SudokuHeader", resourceCulture);
            }
        }
        
        public string SudokuText1 {
            get {
                return ResourceManager.GetString("SudokuText1", resourceCulture);
            }
        }
        
        public string SudokuText2 {
            get {
                return ResourceManager.GetString("SudokuText2", resourceCulture);
            }
        }
        
        public string SudokuText3 {
            get {
                return ResourceManager.GetString("SudokuText3", resourceCulture);
            }
        }
        
        public string Transparent {
            get {
                return ResourceManager.GetString("Transparent", resourceCulture);
            }
        }
        
        public string TrussTable {
            get {
                return ResourceManager.GetString("TrussTable", resourceCulture);
            }
        }
        
        public string TrussTableHowTo {
            get {
                return ResourceManager.GetString("TrussTableHowTo", resourceCulture);
            }
        }
        
        public string TrussTableText {
            get {
                return ResourceManager.GetString("TrussTableText", resourceCulture);
            }
        }
    }
}
