namespace PribeDex.Interop.StruXml.Data
{
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("piles_beam_type", Namespace="urn:pribedex")]
    public class Piles_beam_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Buckling_record> _buckling_data;

        [System.Xml.Serialization.XmlIgnore()]
        private Steelmadetype _made;

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("curve")]
        public Edge_type Curve {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local-y")]
        public Point_type_3d Localy {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connectivity")]
        public Connectivity_type Connectivity {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("buckling_length", Namespace="urn:pribedex")]
        [System.Xml.Serialization.XmlArrayAttribute("buckling_data")]
        public System.Collections.Generic.List<Buckling_record> Buckling_data {
            get {
                return this._buckling_data;
            }
            set {
                this._buckling_data = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Buckling_dataSpecified {
            get {
                return (((this._buckling_data != null) 
                            && (this._buckling_data.Count != 0)));
            }
        }
        
        public Piles_beam_type() {
            this._buckling_data = new System.Collections.Generic.List<Buckling_record>();
            this._anyAttribute = new System.Collections.Generic.List<XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("complex_material")]
        public string Complex_material {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("complex_section")]
        public string Complex_section {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("complex_composite")]
        public string Complex_composite {
            get;
            set;
        }
        
        [System.ComponentModel.DefaultValueAttribute(Steelmadetype.Rolled)]
        [System.Xml.Serialization.XmlAttributeAttribute("made")]
        public Steelmadetype Made {
            get {
                return this._made;
            }
            set {
                this._made = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<XmlAttribute> AnyAttribute {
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
                return (((this._anyAttribute != null) 
                            && (this._anyAttribute.Count != 0)));
            }
        }
    }
}
