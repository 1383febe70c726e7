namespace PribeDex.Interop.StruXml.Data
{
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("foundation_plinth_type", Namespace="urn:pribedex")]
    public partial class Foundation_plinth_type {
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttributeField;
        
        public Foundation_plinth_type() {
            this._anyAttributeField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("a")]
        public double A {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("b")]
        public double B {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("h")]
        public double H {
            get;
            set;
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
