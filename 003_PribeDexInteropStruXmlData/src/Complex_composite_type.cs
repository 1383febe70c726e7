namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="complex_composite_type")]
    public class Complex_composite_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Composite_section_type> _composite_section;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Complex_composite_type() {
            this._composite_section = new System.Collections.Generic.List<Composite_section_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("composite_section")]
        public System.Collections.Generic.List<Composite_section_type> Composite_section {
            get {
                return this._composite_section;
            }
            set {
                this._composite_section = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";

        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }

        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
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
    }
}
