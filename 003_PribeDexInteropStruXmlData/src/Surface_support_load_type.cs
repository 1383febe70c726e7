namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("surface_support_load_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Surface_support_load_type {
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public Point_type_3d Direction {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Location_value> _displacement;
        [System.Xml.Serialization.XmlElementAttribute("displacement")]
        public System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Location_value> Displacement {
            get {
                return this._displacement;
            }
            set {
                this._displacement = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("load_type")]
        public Motion_type Load_type {
            get;
            set;
        }
        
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
        
        [System.Xml.Serialization.XmlIgnore]
        private string _hash_order_id = "-1";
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("load_case")]
        public string Load_case {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private string _comment = "";
        [System.ComponentModel.DefaultValueAttribute("")]
        [System.Xml.Serialization.XmlAttributeAttribute("comment")]
        public string Comment {
            get {
                return this._comment;
            }
            set {
                this._comment = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool AnyAttributeSpecified {
            get {
                return (AnyAttribute!=null) 
                    && (AnyAttribute.Count!=0);
            }
        }

        public Surface_support_load_type() {
            this.Region = new Region_type();
            this._displacement = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Location_value>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
}
