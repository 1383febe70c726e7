namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="bar_stiffness_factor_record")]
    public class Bar_stiffness_factor_record {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        
        [System.Xml.Serialization.XmlAttributeAttribute("cross-sectional_area")]
        public double Crosssectional_area {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _shear_area_direction_1 = 1d;
        
        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("shear_area_direction_1")]
        public double Shear_area_direction_1 {
            get {
                return this._shear_area_direction_1;
            }
            set {
                this._shear_area_direction_1 = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _shear_area_direction_2 = 1d;
        
        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("shear_area_direction_2")]
        public double Shear_area_direction_2 {
            get {
                return this._shear_area_direction_2;
            }
            set {
                this._shear_area_direction_2 = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _torsional_constant = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("torsional_constant")]
        public double Torsional_constant {
            get {
                return this._torsional_constant;
            }
            set {
                this._torsional_constant = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _inertia_about_axis_1 = 1d;
        
        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("inertia_about_axis_1")]
        public double Inertia_about_axis_1 {
            get {
                return this._inertia_about_axis_1;
            }
            set {
                this._inertia_about_axis_1 = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _inertia_about_axis_2 = 1d;
        
        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("inertia_about_axis_2")]
        public double Inertia_about_axis_2 {
            get {
                return this._inertia_about_axis_2;
            }
            set {
                this._inertia_about_axis_2 = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Bar_stiffness_factor_record() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="bar_stiffness_factors")]
    public class Bar_stiffness_factors {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Bar_stiffness_factor_record> _factors;
        
        public Bar_stiffness_factors() {
            this._factors = new System.Collections.Generic.List<Bar_stiffness_factor_record>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("factors")]
        public System.Collections.Generic.List<Bar_stiffness_factor_record> Factors {
            get {
                return this._factors;
            }
            set {
                this._factors = value;
            }
        }
    }
}
