namespace PribeDex.Interop.StruXml.Data
{
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("extruded_foundation_type", Namespace="urn:pribedex")]
    public partial class Extruded_foundation_type {
        
        private bool _aboveField = false;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttributeField;
        
        public Extruded_foundation_type() {
            this.Region = new Region_type();
            this._anyAttributeField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cuboid_plinth")]
        public Foundation_plinth_type Cuboid_plinth {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("thickness")]
        public double Thickness {
            get;
            set;
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("above")]
        public bool Above {
            get {
                return this._aboveField;
            }
            set {
                this._aboveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttributeField;
            }
            set {
                this._anyAttributeField = value;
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
