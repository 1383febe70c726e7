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
    [System.Xml.Serialization.XmlTypeAttribute("column_corbel_type", Namespace="urn:pribedex")]
    public class Column_corbel_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlElement> _any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Steelmadetype _made;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connectable_parts")]
        public Three_guid_list_type Connectable_parts {
            get;
            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connectivity")]
        public Connectivity_type Connectivity {
            get;
            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlElement> Any {
            get {
                return this._any;
            }
            set {
                this._any = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get {
                return (this.Any != null) && (this.Any.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _name = "";
        
        public Column_corbel_type() {
            this._any = new System.Collections.Generic.List<System.Xml.XmlElement>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("base_column")]
        public string Base_column {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("complex_material")]
        public string Complex_material {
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("complex_section")]
        public string Complex_section {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("pos")]
        public double Pos {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alpha")]
        public Quadrant Alpha {
            get;
            set;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("d")]
        public double DValue {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool DValueSpecified {
            get;
            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? D {
            get {
                if ((this.DValueSpecified == true)) {
                    return this.DValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.DValue = value.GetValueOrDefault();
                this.DValueSpecified = value.HasValue;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("l")]
        public double L {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("e")]
        public double E {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("x")]
        public double X {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("y")]
        public double Y {
            get;
            set;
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
