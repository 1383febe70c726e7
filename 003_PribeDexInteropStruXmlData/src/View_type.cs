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
    [System.Xml.Serialization.XmlTypeAttribute("view_type", Namespace="urn:pribedex")]
    public class View_type {
        
        private List<System.Xml.XmlAttribute> _anyAttribute;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("coordinate_system_2d")]
        public Untested_localsys_type Coordinate_system_2d { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("coordinate_system_3d")]
        public Untested_localsys_type Coordinate_system_3d { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("user_coordinate_system")]
        public Untested_localsys_type User_coordinate_system { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("scale")]
        public double Scale { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("tolerance")]
        public double Tolerance { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public Viewtype Type { get; set; }
        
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
        
        public View_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }
}
