namespace PribeDex.Interop.StruXml.Data {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("sfactor_type", Namespace="urn:pribedex")]
    public class Sfactor_type {
        
        private List<System.Xml.XmlAttribute> _anyAttribute;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Sc")]
        public double Sc { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Sf")]
        public double Sf { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Sq")]
        public double Sq { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttribute {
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
        
        public Sfactor_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
        
    }
}
