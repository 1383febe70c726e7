namespace PribeDex.Interop.StruXml.Data
{
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("foundation_insulation_type", Namespace="urn:pribedex")]
    public partial class Foundation_insulation_type {
        
        private double _gamma_m_uField = 1.2;
        private double _gamma_m_uasField = 1;
        private double _limit_stressField = 1;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttributeField;
        
        public Foundation_insulation_type() {
            this._anyAttributeField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("e_modulus")]
        public double E_modulus {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("thickness")]
        public double Thickness {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("density")]
        public double Density {
            get;
            set;
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(1.2)]
        [System.Xml.Serialization.XmlAttributeAttribute("gamma_m_u")]
        public double Gamma_m_u {
            get {
                return this._gamma_m_uField;
            }
            set {
                this._gamma_m_uField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(1D)]
        [System.Xml.Serialization.XmlAttributeAttribute("gamma_m_uas")]
        public double Gamma_m_uas {
            get {
                return this._gamma_m_uasField;
            }
            set {
                this._gamma_m_uasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("limit_stress")]
        [System.ComponentModel.DefaultValueAttribute(1D)]
        public double Limit_stress {
            get {
                return this._limit_stressField;
            }
            set {
                this._limit_stressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttributeField;
            }
            set {
                this._anyAttributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
}
