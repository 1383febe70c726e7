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
    [System.Xml.Serialization.XmlTypeAttribute("cs_lc_type", Namespace="urn:pribedex")]
    public class Cs_lc_type {
        
        private List<System.Xml.XmlAttribute> _anyAttribute;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("s_factors")]
        public Sfactor_type S_factors { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("case")]
        public string Case { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("factor")]
        public double Factor { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("partitioning")]
        public Cs_part_type Partitioning { get; set; }
        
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
        
        public Cs_lc_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }
}
