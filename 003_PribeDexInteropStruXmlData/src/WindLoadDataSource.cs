using System.Collections.Generic;

namespace PribeDex.Interop.StruXml.Data
{
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("temporary_load_group", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Temporary_load_group {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Temporary_load_groupCustom_tableRecord> _custom_table;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Reference_type> _load_case;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Temporary_load_groupLoad_cases_of_moving_load> _load_cases_of_moving_load;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Load_subgroup> _subgroup;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Ldgroup_relation_record_type> _relations;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Ldgroup_relation _relationship = Ldgroup_relation.Alternative;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _leading_cases;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _ignore_sls;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _simultaneous;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Ldgroup_tmpeffect _temporary_effect;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Temporary_load_group() {
            this._custom_table = new List<Temporary_load_groupCustom_tableRecord>();
            this._load_case = new List<Reference_type>();
            this._load_cases_of_moving_load = new List<Temporary_load_groupLoad_cases_of_moving_load>();
            this._subgroup = new List<Load_subgroup>();
            this._relations = new List<Ldgroup_relation_record_type>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlArrayAttribute("custom_table")]
        [System.Xml.Serialization.XmlArrayItemAttribute("record", Namespace="urn:pribedex")]
        public List<Temporary_load_groupCustom_tableRecord> Custom_table {
            get {
                return this._custom_table;
            }
            set {
                this._custom_table = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Custom_tableSpecified {
            get {
                return this.Custom_table != null && this.Custom_table.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("load_case")]
        public List<Reference_type> Load_case {
            get {
                return this._load_case;
            }
            set {
                this._load_case = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Load_caseSpecified {
            get {
                return this.Load_case != null && this.Load_case.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ptc_t0")]
        public Empty_type Ptc_t0 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ptc_t8")]
        public Empty_type Ptc_t8 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ldcase_pile")]
        public Empty_type Ldcase_pile { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("final_cs")]
        public Empty_type Final_cs { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("load_cases_of_moving_load")]
        public List<Temporary_load_groupLoad_cases_of_moving_load> Load_cases_of_moving_load {
            get {
                return this._load_cases_of_moving_load;
            }
            set {
                this._load_cases_of_moving_load = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Load_cases_of_moving_loadSpecified {
            get {
                return this.Load_cases_of_moving_load != null && this.Load_cases_of_moving_load.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("subgroup")]
        public List<Load_subgroup> Subgroup {
            get {
                return this._subgroup;
            }
            set {
                this._subgroup = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubgroupSpecified {
            get {
                return this.Subgroup != null && this.Subgroup.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute("relations")]
        [System.Xml.Serialization.XmlArrayItemAttribute("record", Namespace="urn:pribedex")]
        public List<Ldgroup_relation_record_type> Relations {
            get {
                return this._relations;
            }
            set {
                this._relations = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RelationsSpecified {
            get {
                return this.Relations != null && this.Relations.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("safety_factor")]
        public double Safety_factor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("psi_0")]
        public double Psi_0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("psi_1")]
        public double Psi_1 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("psi_2")]
        public double Psi_2 { get; set; }

        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("leading_cases")]
        public bool Leading_cases {
            get {
                return this._leading_cases;
            }
            set {
                this._leading_cases = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("ignore_sls")]
        public bool Ignore_sls {
            get {
                return this._ignore_sls;
            }
            set {
                this._ignore_sls = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("simultaneous")]
        public bool Simultaneous {
            get {
                return this._simultaneous;
            }
            set {
                this._simultaneous = value;
            }
        }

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

        [System.ComponentModel.DefaultValueAttribute(Ldgroup_tmpeffect.General)]
        [System.Xml.Serialization.XmlAttributeAttribute("temporary_effect")]
        public Ldgroup_tmpeffect Temporary_effect {
            get {
                return this._temporary_effect;
            }
            set {
                this._temporary_effect = value;
            }
        }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Temporary_load_groupCustom_table", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Temporary_load_groupCustom_table {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Temporary_load_groupCustom_tableRecord> _record;

        public Temporary_load_groupCustom_table() {
            this._record = new List<Temporary_load_groupCustom_tableRecord>();
        }

        [System.Xml.Serialization.XmlElementAttribute("record")]
        public List<Temporary_load_groupCustom_tableRecord> Record {
            get {
                return this._record;
            }
            set {
                this._record = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Temporary_load_groupCustom_tableRecord", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Temporary_load_groupCustom_tableRecord {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Temporary_load_groupCustom_tableRecord() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("s")]
        public Method_ss S { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("data")]
        public string Data { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("i")]
        public Method_is I { get; set; }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Temporary_load_groupLoad_cases_of_moving_load", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Temporary_load_groupLoad_cases_of_moving_load {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Temporary_load_groupLoad_cases_of_moving_load() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("master")]
        public string Master { get; set; }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("general_load_group_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class General_load_group_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _consider_in_gmax = true;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public General_load_group_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlElementAttribute("accidental")]
        public Accidental_load_group Accidental { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("permanent")]
        public Permanent_load_group Permanent { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("seismic")]
        public Seismic_load_group Seismic { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("stress")]
        public Stress_load_group Stress { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("temporary")]
        public Temporary_load_group Temporary { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }

        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("consider_in_gmax")]
        public bool Consider_in_gmax {
            get {
                return this._consider_in_gmax;
            }
            set {
                this._consider_in_gmax = value;
            }
        }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("ldgrp_rec_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ldgrp_rec_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Ldgrp_rec_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("limit_state")]
        public Ldcomblimitstate Limit_state { get; set; }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("ldgrp_ct_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ldgrp_ct_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Ldgrp_rec_type> _record;

        public Ldgrp_ct_type() {
            this._record = new List<Ldgrp_rec_type>();
        }

        [System.Xml.Serialization.XmlElementAttribute("record")]
        public List<Ldgrp_rec_type> Record {
            get {
                return this._record;
            }
            set {
                this._record = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordSpecified {
            get {
                return this.Record != null && this.Record.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("load_group_table", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Load_group_table {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Ldgrp_rec_type> _custom_table;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<General_load_group_type> _group;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Ldcombmethod _simple_combination_method = Ldcombmethod.EN_1990_6Period4Period3LeftParenthesis6Period10RightParenthesis;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _k_f = 1D;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Load_group_table() {
            this._custom_table = new List<Ldgrp_rec_type>();
            this._group = new List<General_load_group_type>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlArrayAttribute("custom_table")]
        [System.Xml.Serialization.XmlArrayItemAttribute("record", Namespace="urn:pribedex")]
        public List<Ldgrp_rec_type> Custom_table {
            get {
                return this._custom_table;
            }
            set {
                this._custom_table = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Custom_tableSpecified {
            get {
                return this.Custom_table != null && this.Custom_table.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("group")]
        public List<General_load_group_type> Group {
            get {
                return this._group;
            }
            set {
                this._group = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change { get; set; }

        [System.ComponentModel.DefaultValueAttribute(Ldcombmethod.EN_1990_6Period4Period3LeftParenthesis6Period10RightParenthesis)]
        [System.Xml.Serialization.XmlAttributeAttribute("simple_combination_method")]
        public Ldcombmethod Simple_combination_method {
            get {
                return this._simple_combination_method;
            }
            set {
                this._simple_combination_method = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(1D)]
        [System.Xml.Serialization.XmlAttributeAttribute("k_f")]
        public double K_f {
            get {
                return this._k_f;
            }
            set {
                this._k_f = value;
            }
        }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("wl_nt_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Wl_nt_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Wl_nt_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("mult_factor")]
        public double Mult_factor { get; set; }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("wl_t_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Wl_t_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Wl_t_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("mult_factor")]
        public double Mult_factor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("turbulence")]
        public bool Turbulence { get; set; }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("wl_st_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Wl_st_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Wl_st_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("suction_factor")]
        public double Suction_factor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("turbulence")]
        public bool Turbulence { get; set; }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("bs_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Bs_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Bs_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("wl_external_wall_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Wl_external_wall_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Bs_type> _base_shell;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Wl_external_wall_type() {
            this._base_shell = new List<Bs_type>();
            this.Region = new Region_type();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlElementAttribute("at_0_degree")]
        public Wl_nt_type At_0_degree { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("at_90_degree")]
        public Wl_t_type At_90_degree { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("at_180_degree")]
        public Wl_nt_type At_180_degree { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("at_270_degree")]
        public Wl_t_type At_270_degree { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("base_shell")]
        public List<Bs_type> Base_shell {
            get {
                return this._base_shell;
            }
            set {
                this._base_shell = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Base_shellSpecified {
            get {
                return this.Base_shell != null && this.Base_shell.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegionSpecified {
            get {
                return this.Region != null && this.Region.Contour.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("direction_point")]
        public Point_type_3d Direction_point { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action { get; set; }

        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("load_stripes")]
        public int Load_stripes { get; set; }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("wl_flat_roof_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Wl_flat_roof_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Bs_type> _base_shell;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        public Wl_flat_roof_type() {
            this._base_shell = new List<Bs_type>();
            this.Region = new Region_type();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlElementAttribute("at_0_degree")]
        public Wl_t_type At_0_degree { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("at_90_degree")]
        public Wl_t_type At_90_degree { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("at_180_degree")]
        public Wl_t_type At_180_degree { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("at_270_degree")]
        public Wl_t_type At_270_degree { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("base_shell")]
        public List<Bs_type> Base_shell {
            get {
                return this._base_shell;
            }
            set {
                this._base_shell = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Base_shellSpecified {
            get {
                return this.Base_shell != null && this.Base_shell.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegionSpecified {
            get {
                return this.Region != null && this.Region.Contour.Count != 0;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action { get; set; }

        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("angle")]
        public double Angle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("attic_walls_height")]
        public double Attic_walls_height { get; set; }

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
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
}
