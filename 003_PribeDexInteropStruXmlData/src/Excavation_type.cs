namespace PribeDex.Interop.StruXml.Data
{
    using System;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("excavation_type", Namespace="urn:pribedex")]
    public class Excavation_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("contour")]
        public Horizontal_polygon_2d Contour {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change {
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

        [System.Xml.Serialization.XmlAttributeAttribute("depth")]
        public double Depth {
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
        [System.Xml.Serialization.XmlIgnore()]
        private string _hash_order_id = "-1";
        
        public Excavation_type() {
            this._anyAttribute = new System.Collections.Generic.List<XmlAttribute>();
        }
    }
}
