namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("ptc_losses", Namespace="urn:pribedex")]
    public class Ptc_losses {
        [System.Xml.Serialization.XmlAttribute("curvature_coefficient")]
        public double Curvature_coefficient { get; set; }

        [System.Xml.Serialization.XmlAttribute("wobble_coefficient")]
        public double Wobble_coefficient { get; set; }

        [System.Xml.Serialization.XmlAttribute("anchorage_set_slip")]
        public double Anchorage_set_slip { get; set; }

        [System.Xml.Serialization.XmlAttribute("elastic_shortening")]
        public double Elastic_shortening { get; set; }

        [System.Xml.Serialization.XmlAttribute("creep_stress")]
        public double Creep_stress { get; set; }

        [System.Xml.Serialization.XmlAttribute("shrinkage_stress")]
        public double Shrinkage_stress { get; set; }
        
        [System.Xml.Serialization.XmlAttribute("relaxation_stress")]
        public double Relaxation_stress { get; set; }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Ptc_losses() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                if ((this.AnyAttribute == null)) {
                    return false;
                }
                return (this.AnyAttribute.Count != 0);
            }
        }
    }
}
