namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("ptc_shape_end", Namespace="urn:pribedex")]
    public class Ptc_shape_end {
        [System.Xml.Serialization.XmlAttribute("z")]
        public double Z { get; set; }

        [System.Xml.Serialization.XmlAttribute("tangent")]
        public double Tangent { get; set; }

        [System.Xml.Serialization.XmlAttribute("prior_inflection_pos")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double Prior_inflection_posValue { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Prior_inflection_posValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnore()]
        public double? Prior_inflection_pos {
            get {
                if (this.Prior_inflection_posValueSpecified) {
                    return this.Prior_inflection_posValue;
                }
                return null;
            }
            set {
                this.Prior_inflection_posValue = value.GetValueOrDefault();
                this.Prior_inflection_posValueSpecified = (value != null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Ptc_shape_end() {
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
