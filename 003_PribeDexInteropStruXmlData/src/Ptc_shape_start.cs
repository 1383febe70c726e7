namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("ptc_shape_start", Namespace="urn:pribedex")]
    public class Ptc_shape_start {
        [System.Xml.Serialization.XmlAttribute("z")]
        public double Z { get; set; }

        [System.Xml.Serialization.XmlAttribute("tangent")]
        public double Tangent { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Ptc_shape_start() {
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
