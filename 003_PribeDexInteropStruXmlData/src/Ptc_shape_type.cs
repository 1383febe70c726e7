namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("ptc_shape_type", Namespace="urn:pribedex")]
    public class Ptc_shape_type {
        [System.Xml.Serialization.XmlElement("start_point")]
        public Ptc_shape_start Start_point { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Ptc_shape_inner> _intermediate_point;

        [System.Xml.Serialization.XmlElement("intermediate_point")]
        public System.Collections.Generic.List<Ptc_shape_inner> Intermediate_point {
            get {
                return this._intermediate_point;
            }
            set {
                this._intermediate_point = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool Intermediate_pointSpecified {
            get {
                if ((this.Intermediate_point == null)) {
                    return false;
                }
                return (this.Intermediate_point.Count != 0);
            }
        }

        [System.Xml.Serialization.XmlElement("end_point")]
        public Ptc_shape_end End_point { get; set; }

        [System.Xml.Serialization.XmlAttribute("top")]
        public double Top { get; set; }

        [System.Xml.Serialization.XmlAttribute("bottom")]
        public double Bottom { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Ptc_shape_type() {
            this._intermediate_point = new System.Collections.Generic.List<Ptc_shape_inner>();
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
