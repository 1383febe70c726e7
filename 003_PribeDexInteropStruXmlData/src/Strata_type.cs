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
    [System.Xml.Serialization.XmlTypeAttribute("strata_type", Namespace="urn:pribedex")]
    public class Strata_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Stratum_type> _stratum;

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Water_level_type> _water_level;

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("contour")]
        public Horizontal_polygon_2d Contour {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stratum")]
        public System.Collections.Generic.List<Stratum_type> Stratum {
            get {
                return this._stratum;
            }
            set {
                this._stratum = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        private string _default_fillings_colour = "B97A57";
        [System.Xml.Serialization.XmlIgnore()]
        private int _stage = 1;
        [System.Xml.Serialization.XmlIgnore()]
        private string _end_stage = "last_stage";
        
        public Strata_type() {
            this._stratum = new System.Collections.Generic.List<Stratum_type>();
            this._water_level = new System.Collections.Generic.List<Water_level_type>();
            this._anyAttribute = new System.Collections.Generic.List<XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("water_level")]
        public System.Collections.Generic.List<Water_level_type> Water_level {
            get {
                return this._water_level;
            }
            set {
                this._water_level = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("default_filling")]
        public string Default_filling {
            get;
            set;
        }
        
        [System.ComponentModel.DefaultValueAttribute("B97A57")]
        [System.Xml.Serialization.XmlAttributeAttribute("default_fillings_colour")]
        public string Default_fillings_colour {
            get {
                return this._default_fillings_colour;
            }
            set {
                this._default_fillings_colour = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("depth_level_limit")]
        public double Depth_level_limit {
            get;
            set;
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
