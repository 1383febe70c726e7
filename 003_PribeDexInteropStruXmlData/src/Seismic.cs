namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System;
    using System.Xml;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("seismic_load_group", Namespace="urn:pribedex")]
    public class Seismic_load_group {
        
        /// <remarks/>
        public Seismic_load_group() {
            this._custom_table = new System.Collections.Generic.List<Seismic_load_groupCustom_tableRecord>();
            this._load_case = new System.Collections.Generic.List<Reference_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Seismic_load_groupCustom_tableRecord> _custom_table;
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("custom_table")]
        [System.Xml.Serialization.XmlArrayItemAttribute("record", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Seismic_load_groupCustom_tableRecord> Custom_table {
            get {
                return this._custom_table;
            }
            set {
                this._custom_table = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Custom_tableSpecified {
            get {
                return ((this.Custom_table != null) 
                            && (this.Custom_table.Count != 0));
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Reference_type> _load_case;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("load_case")]
        public System.Collections.Generic.List<Reference_type> Load_case {
            get {
                return this._load_case;
            }
            set {
                this._load_case = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Load_caseSpecified {
            get {
                return ((this.Load_case != null) 
                            && (this.Load_case.Count != 0));
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("safety_factor")]
        public double Safety_factor { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _user_defined_cases = false;
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("user_defined_cases")]
        public bool User_defined_cases {
            get {
                return this._user_defined_cases;
            }
            set {
                this._user_defined_cases = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Seismic_load_groupCustom_table", AnonymousType=true, Namespace="urn:pribedex")]
    public class Seismic_load_groupCustom_table {
        
        /// <remarks/>
        public Seismic_load_groupCustom_table() {
            this._record = new System.Collections.Generic.List<Seismic_load_groupCustom_tableRecord>();
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Seismic_load_groupCustom_tableRecord> _record;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("record")]
        public System.Collections.Generic.List<Seismic_load_groupCustom_tableRecord> Record {
            get {
                return this._record;
            }
            set {
                this._record = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Seismic_load_groupCustom_tableRecord", AnonymousType=true, Namespace="urn:pribedex")]
    public class Seismic_load_groupCustom_tableRecord {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("s")]
        public Method_ss S { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("data")]
        public string Data { get; set; }
        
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
        
        /// <remarks/>
        public Seismic_load_groupCustom_tableRecord() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
}
