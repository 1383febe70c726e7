namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("cover_type", Namespace="urn:pribedex")]
    public class Cover_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _name = "";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int _stage = 1;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _end_stage = "last_stage";
        
        public Cover_type() {
            this.Region = new Region_type();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("load_bearing_direction")]
        public Point_type_3d Load_bearing_direction {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get;
            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supporting_structures")]
        public Cover_referencelist_type Supporting_structures {
            get;
            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get;
            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(1)]
        [System.Xml.Serialization.XmlAttributeAttribute("stage")]
        public int Stage {
            get {
                return this._stage;
            }
            set {
                this._stage = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        [System.Xml.Serialization.XmlAttributeAttribute("end_stage")]
        public string End_stage {
            get {
                return this._end_stage;
            }
            set {
                this._end_stage = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return (this.AnyAttribute != null) && (this.AnyAttribute.Count != 0);
            }
        }
    }
}
