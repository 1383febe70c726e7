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
    [System.Xml.Serialization.XmlTypeAttribute("cs_type", Namespace="urn:pribedex")]
    public class Cs_type {
        
        private List<Cs_stage_type> _stage;
        
        private bool _autoassign_modified_elements;
        
        private bool _autoassign_newly_created_elements;
        
        private bool _ghost_method;
        
        private bool _timedependent_analysis;
        
        private double _creep_strain_increment_limit =  0.25;
        
        private List<System.Xml.XmlAttribute> _anyAttribute;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stage")]
        public List<Cs_stage_type> Stage {
            get {
                return this._stage;
            }
            set {
                this._stage = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("auto-assign_modified_elements")]
        public bool Autoassign_modified_elements {
            get {
                return this._autoassign_modified_elements;
            }
            set {
                this._autoassign_modified_elements = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("auto-assign_newly_created_elements")]
        public bool Autoassign_newly_created_elements {
            get {
                return this._autoassign_newly_created_elements;
            }
            set {
                this._autoassign_newly_created_elements = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("ghost_method")]
        public bool Ghost_method {
            get {
                return this._ghost_method;
            }
            set {
                this._ghost_method = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("time-dependent_analysis")]
        public bool Timedependent_analysis {
            get {
                return this._timedependent_analysis;
            }
            set {
                this._timedependent_analysis = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0.25)]
        [System.Xml.Serialization.XmlAttributeAttribute("creep_strain_increment_limit")]
        public double Creep_strain_increment_limit {
            get {
                return this._creep_strain_increment_limit;
            }
            set {
                this._creep_strain_increment_limit = value;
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
        public bool AnyAttributeSpecified
        {
            get
            {
                return ((this.AnyAttribute != null)
                            && (this.AnyAttribute.Count != 0));
            }
        }
        
        public Cs_type() {
            this._stage = new List<Cs_stage_type>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }
}
