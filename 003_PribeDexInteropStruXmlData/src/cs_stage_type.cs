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
    [System.Xml.Serialization.XmlTypeAttribute("cs_stage_type", Namespace="urn:pribedex")]
    public class Cs_stage_type {
        
        private List<Cs_lc_type> _activated_load_case;
        
        private bool _initial_stress_state;
        
        private double _day;
        
        private List<System.Xml.XmlAttribute> _anyAttribute;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("activated_load_case")]
        public List<Cs_lc_type> Activated_load_case {
            get {
                return this._activated_load_case;
            }
            set {
                this._activated_load_case = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("description")]
        public string Description { get; set; }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("initial_stress_state")]
        public bool Initial_stress_state {
            get {
                return this._initial_stress_state;
            }
            set {
                this._initial_stress_state = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0D)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        public double Day {
            get {
                return this._day;
            }
            set {
                this._day = value;
            }
        }
        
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
        public bool Activated_load_caseSpecified {
            get {
                return ((this.Activated_load_case != null) 
                            && (this.Activated_load_case.Count != 0));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
        
        public Cs_stage_type() {
            this._activated_load_case = new List<Cs_lc_type>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }
}
