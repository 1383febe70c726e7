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
    [System.Xml.Serialization.XmlTypeAttribute("filling_type", Namespace="urn:pribedex")]
    public class Filling_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Level_point_type> _level_point;

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("contour")]
        public Horizontal_polygon_2d Contour {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("level_point")]
        public System.Collections.Generic.List<Level_point_type> Level_point {
            get {
                return this._level_point;
            }
            set {
                this._level_point = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Level_pointSpecified {
            get {
                return (((this._level_point != null) 
                            && (this._level_point.Count != 0)));
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        private string _hash_order_id = "-1";
        
        public Filling_type() {
            this._level_point = new System.Collections.Generic.List<Level_point_type>();
            this._anyAttribute = new System.Collections.Generic.List<XmlAttribute>();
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("default_top_level")]
        public double Default_top_level {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("default_bottom_level")]
        public double Default_bottom_level {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("material")]
        public string Material {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour {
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
