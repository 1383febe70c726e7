namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("ptc_manufacturing_type", Namespace="urn:pribedex")]
    public class Ptc_manufacturing_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<string> _positions;

        [System.Xml.Serialization.XmlElement("positions")]
        public System.Collections.Generic.List<string> Positions {
            get {
                return this._positions;
            }
            set {
                this._positions = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("shift_x")]
        public double Shift_x { get; set; }
        
        [System.Xml.Serialization.XmlAttribute("shift_z")]
        public double Shift_z { get; set; }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Ptc_manufacturing_type() {
            this._positions = new System.Collections.Generic.List<string>();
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
