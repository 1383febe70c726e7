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
    [System.Xml.Serialization.XmlTypeAttribute("building_cover_type", Namespace="urn:pribedex")]
    public class Building_cover_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Coverlist_typeCover> _covers;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Roof_type _roof_type;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base_rectangle")]
        public Rectangle_type Base_rectangle {
            get;
            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supporting_structures")]
        public Referencelist_type Supporting_structures {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("covers")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cover", Namespace="urn:pribedex", IsNullable=false)]
        public System.Collections.Generic.List<Coverlist_typeCover> Covers {
            get {
                return this._covers;
            }
            set {
                this._covers = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoversSpecified {
            get {
                return (this.Covers != null) && (this.Covers.Count != 0);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _name = "";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _h_wall = 6d;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _h_roof = 1d;
        
        public Building_cover_type() {
            this._covers = new System.Collections.Generic.List<Coverlist_typeCover>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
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
        
        [System.ComponentModel.DefaultValueAttribute(Roof_type.Flat)]
        [System.Xml.Serialization.XmlAttributeAttribute("roof_type")]
        public Roof_type Roof_type {
            get {
                return this._roof_type;
            }
            set {
                this._roof_type = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(6d)]
        [System.Xml.Serialization.XmlAttributeAttribute("h_wall")]
        public double H_wall {
            get {
                return this._h_wall;
            }
            set {
                this._h_wall = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("h_roof")]
        public double H_roof {
            get {
                return this._h_roof;
            }
            set {
                this._h_roof = value;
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
