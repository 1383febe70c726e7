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
    [System.Xml.Serialization.XmlTypeAttribute("accidental_load_group", Namespace="urn:pribedex")]
    public class Accidental_load_group {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _using_Psi_1 = true;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Ldgroup_relation _relationship = Ldgroup_relation.Alternative;
        
        /// <remarks/>
        public Accidental_load_group() {
            this._custom_table = new System.Collections.Generic.List<Accidental_load_groupCustom_tableRecord>();
            this._load_case = new System.Collections.Generic.List<Reference_type>();
            this._subgroup = new System.Collections.Generic.List<Load_subgroup>();
            this._relations = new System.Collections.Generic.List<Ldgroup_relation_record_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Accidental_load_groupCustom_tableRecord> _custom_table;
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("custom_table")]
        [System.Xml.Serialization.XmlArrayItemAttribute("record", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Accidental_load_groupCustom_tableRecord> Custom_table {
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
        [System.Xml.Serialization.XmlElementAttribute("ptc_t0")]
        public Empty_type Ptc_t0 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ptc_t8")]
        public Empty_type Ptc_t8 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ldcase_pile")]
        public Empty_type Ldcase_pile { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("final_cs")]
        public Empty_type Final_cs { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Load_subgroup> _subgroup;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subgroup")]
        public System.Collections.Generic.List<Load_subgroup> Subgroup {
            get {
                return this._subgroup;
            }
            set {
                this._subgroup = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubgroupSpecified {
            get {
                return ((this.Subgroup != null) 
                            && (this.Subgroup.Count != 0));
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Ldgroup_relation_record_type> _relations;
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("relations")]
        [System.Xml.Serialization.XmlArrayItemAttribute("record", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Ldgroup_relation_record_type> Relations {
            get {
                return this._relations;
            }
            set {
                this._relations = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RelationsSpecified {
            get {
                return ((this.Relations != null) 
                            && (this.Relations.Count != 0));
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("safety_factor")]
        public double Safety_factor { get; set; }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("using_Psi_1")]
        public bool Using_Psi_1 {
            get {
                return this._using_Psi_1;
            }
            set {
                this._using_Psi_1 = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _snow_effect = false;
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("snow_effect")]
        public bool Snow_effect {
            get {
                return this._snow_effect;
            }
            set {
                this._snow_effect = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(Ldgroup_relation.Alternative)]
        [System.Xml.Serialization.XmlAttributeAttribute("relationship")]
        public Ldgroup_relation Relationship {
            get {
                return this._relationship;
            }
            set {
                this._relationship = value;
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
    [System.Xml.Serialization.XmlTypeAttribute("Accidental_load_groupCustom_table", AnonymousType=true, Namespace="urn:pribedex")]
    public class Accidental_load_groupCustom_table {
        
        /// <remarks/>
        public Accidental_load_groupCustom_table() {
            this._record = new System.Collections.Generic.List<Accidental_load_groupCustom_tableRecord>();
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Accidental_load_groupCustom_tableRecord> _record;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("record")]
        public System.Collections.Generic.List<Accidental_load_groupCustom_tableRecord> Record {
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
    [System.Xml.Serialization.XmlTypeAttribute("Accidental_load_groupCustom_tableRecord", AnonymousType=true, Namespace="urn:pribedex")]
    public class Accidental_load_groupCustom_tableRecord {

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
        public Accidental_load_groupCustom_tableRecord() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
}
