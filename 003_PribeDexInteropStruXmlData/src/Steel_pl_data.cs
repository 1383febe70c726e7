namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    
    
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("steel_pl_data", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Steel_pl_data {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _elasto_plastic_transverse_shear_U;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Eptso_type _elasto_plastic_transverse_shear_option_U;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _elasto_plastic_transverse_shear_Sq;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Eptso_type _elasto_plastic_transverse_shear_option_Sq;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _elasto_plastic_transverse_shear_Sf;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Eptso_type _elasto_plastic_transverse_shear_option_Sf;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _elasto_plastic_transverse_shear_Sc;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Eptso_type _elasto_plastic_transverse_shear_option_Sc;
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_behaviour_U")]
        public bool Elasto_plastic_behaviour_U { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_strain_limit_U")]
        public bool Elasto_plastic_strain_limit_U { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_strain_limit_option_U")]
        public double Elasto_plastic_strain_limit_option_U { get; set; }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_transverse_shear_U")]
        public bool Elasto_plastic_transverse_shear_U {
            get {
                return this._elasto_plastic_transverse_shear_U;
            }
            set {
                this._elasto_plastic_transverse_shear_U = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(Eptso_type.Parabolic)]
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_transverse_shear_option_U")]
        public Eptso_type Elasto_plastic_transverse_shear_option_U {
            get {
                return this._elasto_plastic_transverse_shear_option_U;
            }
            set {
                this._elasto_plastic_transverse_shear_option_U = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_behaviour_Sq")]
        public bool Elasto_plastic_behaviour_Sq { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_strain_limit_Sq")]
        public bool Elasto_plastic_strain_limit_Sq { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_strain_limit_option_Sq")]
        public double Elasto_plastic_strain_limit_option_Sq { get; set; }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_transverse_shear_Sq")]
        public bool Elasto_plastic_transverse_shear_Sq {
            get {
                return this._elasto_plastic_transverse_shear_Sq;
            }
            set {
                this._elasto_plastic_transverse_shear_Sq = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(Eptso_type.Parabolic)]
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_transverse_shear_option_Sq")]
        public Eptso_type Elasto_plastic_transverse_shear_option_Sq {
            get {
                return this._elasto_plastic_transverse_shear_option_Sq;
            }
            set {
                this._elasto_plastic_transverse_shear_option_Sq = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_behaviour_Sf")]
        public bool Elasto_plastic_behaviour_Sf { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_strain_limit_Sf")]
        public bool Elasto_plastic_strain_limit_Sf { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_strain_limit_option_Sf")]
        public double Elasto_plastic_strain_limit_option_Sf { get; set; }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_transverse_shear_Sf")]
        public bool Elasto_plastic_transverse_shear_Sf {
            get {
                return this._elasto_plastic_transverse_shear_Sf;
            }
            set {
                this._elasto_plastic_transverse_shear_Sf = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(Eptso_type.Parabolic)]
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_transverse_shear_option_Sf")]
        public Eptso_type Elasto_plastic_transverse_shear_option_Sf {
            get {
                return this._elasto_plastic_transverse_shear_option_Sf;
            }
            set {
                this._elasto_plastic_transverse_shear_option_Sf = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_behaviour_Sc")]
        public bool Elasto_plastic_behaviour_Sc { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_strain_limit_Sc")]
        public bool Elasto_plastic_strain_limit_Sc { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_strain_limit_option_Sc")]
        public double Elasto_plastic_strain_limit_option_Sc { get; set; }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_transverse_shear_Sc")]
        public bool Elasto_plastic_transverse_shear_Sc {
            get {
                return this._elasto_plastic_transverse_shear_Sc;
            }
            set {
                this._elasto_plastic_transverse_shear_Sc = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(Eptso_type.Parabolic)]
        [System.Xml.Serialization.XmlAttributeAttribute("elasto_plastic_transverse_shear_option_Sc")]
        public Eptso_type Elasto_plastic_transverse_shear_option_Sc {
            get {
                return this._elasto_plastic_transverse_shear_option_Sc;
            }
            set {
                this._elasto_plastic_transverse_shear_option_Sc = value;
            }
        }
    }

    #pragma warning restore 1591
}
