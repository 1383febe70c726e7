namespace PribeDex.Interop.StruXml.Data
{
    
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("sj_component_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_component_type
    {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("property", Namespace="urn:pribedex")]
        [System.Xml.Serialization.XmlArray("record")]
        public System.Collections.Generic.List<Sj_data_type> Record
        {
            get
            {
                return this._record;
            }
            set
            {
                this._record = value;
            }
        }
        #region Constructors
        public Sj_component_type()
        {
            this._record = new System.Collections.Generic.List<Sj_data_type>();
            this._bolt_rows = new System.Collections.Generic.List<Sj_boltline_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Sj_data_type> _record;
        
        
        [System.Xml.Serialization.XmlArrayItemAttribute("row", Namespace="urn:pribedex")]
        [System.Xml.Serialization.XmlArray("bolt_rows")]
        public System.Collections.Generic.List<Sj_boltline_type> Bolt_rows
        {
            get
            {
                return this._bolt_rows;
            }
            set
            {
                this._bolt_rows = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Bolt_rowsSpecified
        {
            get
            {
                return ((this.Bolt_rows != null) 
                            && (0 != this.Bolt_rows.Count));
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Sj_boltline_type> _bolt_rows;
        
        
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public Sj_component_values Type
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("connected_to")]
        public Sj_connected_bar_type Connected_to
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return this._anyAttribute;
            }
            set
            {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified
        {
            get
            {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Sj_component_typeRecord", AnonymousType=true, Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_component_typeRecord
    {
        
        [System.Xml.Serialization.XmlElementAttribute("property")]
        public System.Collections.Generic.List<Sj_data_type> Property
        {
            get
            {
                return this._property;
            }
            set
            {
                this._property = value;
            }
        }
        #region Constructors
        public Sj_component_typeRecord()
        {
            this._property = new System.Collections.Generic.List<Sj_data_type>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Sj_data_type> _property;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Sj_component_typeBolt_rows", AnonymousType=true, Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_component_typeBolt_rows
    {
        
        [System.Xml.Serialization.XmlElementAttribute("row")]
        public System.Collections.Generic.List<Sj_boltline_type> Row
        {
            get
            {
                return this._row;
            }
            set
            {
                this._row = value;
            }
        }
        #region Constructors
        public Sj_component_typeBolt_rows()
        {
            this._row = new System.Collections.Generic.List<Sj_boltline_type>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Sj_boltline_type> _row;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("sj_topology_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_topology_type
    {
        
        [System.Xml.Serialization.XmlElement("component")]
        public System.Collections.Generic.List<Sj_component_type> Component
        {
            get
            {
                return this._component;
            }
            set
            {
                this._component = value;
            }
        }
        #region Constructors
        public Sj_topology_type()
        {
            this._component = new System.Collections.Generic.List<Sj_component_type>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Sj_component_type> _component;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("sj_force_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_force_type
    {
        
        [System.Xml.Serialization.XmlAttributeAttribute("n")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double N
        {
            get
            {
                return this._n;
            }
            set
            {
                this._n = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("t_y")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double T_y
        {
            get
            {
                return this._t_y;
            }
            set
            {
                this._t_y = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("t_z")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double T_z
        {
            get
            {
                return this._t_z;
            }
            set
            {
                this._t_z = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_x")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double M_x
        {
            get
            {
                return this._m_x;
            }
            set
            {
                this._m_x = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_y")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double M_y
        {
            get
            {
                return this._m_y;
            }
            set
            {
                this._m_y = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_z")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double M_z
        {
            get
            {
                return this._m_z;
            }
            set
            {
                this._m_z = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return this._anyAttribute;
            }
            set
            {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified
        {
            get
            {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        #region Constructors
        public Sj_force_type()
        {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _n;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _t_y;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _t_z;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _m_x;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _m_y;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _m_z;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("sj_1bar_connection_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_1bar_connection_type
    {
        
        [System.Xml.Serialization.XmlElementAttribute("bar1")]
        public Guid_list_type Bar1
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("load_combination")]
        public System.Collections.Generic.List<Sj_1bar_connection_typeLoad_combination> Load_combination
        {
            get
            {
                return this._load_combination;
            }
            set
            {
                this._load_combination = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Load_combinationSpecified
        {
            get
            {
                return ((this.Load_combination != null) 
                            && (0 != this.Load_combination.Count));
            }
        }
        #region Constructors
        public Sj_1bar_connection_type()
        {
            this._load_combination = new System.Collections.Generic.List<Sj_1bar_connection_typeLoad_combination>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Sj_1bar_connection_typeLoad_combination> _load_combination;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Sj_1bar_connection_typeLoad_combination", AnonymousType=true, Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_1bar_connection_typeLoad_combination
    {
        
        [System.Xml.Serialization.XmlElementAttribute("bar1_forces")]
        public Sj_force_type Bar1_forces
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("_2nd_order_calculation")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool _2nd_order_calculation
        {
            get
            {
                return this.__2nd_order_calculation;
            }
            set
            {
                this.__2nd_order_calculation = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return this._anyAttribute;
            }
            set
            {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified
        {
            get
            {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        #region Constructors
        public Sj_1bar_connection_typeLoad_combination()
        {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool __2nd_order_calculation;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("sj_2bars_connection_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_2bars_connection_type
    {
        
        [System.Xml.Serialization.XmlElementAttribute("bar1")]
        public Guid_list_type Bar1
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bar2")]
        public Guid_list_type Bar2
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("load_combination")]
        public System.Collections.Generic.List<Sj_2bars_connection_typeLoad_combination> Load_combination
        {
            get
            {
                return this._load_combination;
            }
            set
            {
                this._load_combination = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Load_combinationSpecified
        {
            get
            {
                return ((this.Load_combination != null) 
                            && (0 != this.Load_combination.Count));
            }
        }
        #region Constructors
        public Sj_2bars_connection_type()
        {
            this._load_combination = new System.Collections.Generic.List<Sj_2bars_connection_typeLoad_combination>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Sj_2bars_connection_typeLoad_combination> _load_combination;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Sj_2bars_connection_typeLoad_combination", AnonymousType=true, Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_2bars_connection_typeLoad_combination
    {
        
        [System.Xml.Serialization.XmlElementAttribute("bar1_forces")]
        public Sj_force_type Bar1_forces
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bar2_forces")]
        public Sj_force_type Bar2_forces
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("_2nd_order_calculation")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool _2nd_order_calculation
        {
            get
            {
                return this.__2nd_order_calculation;
            }
            set
            {
                this.__2nd_order_calculation = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return this._anyAttribute;
            }
            set
            {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified
        {
            get
            {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        #region Constructors
        public Sj_2bars_connection_typeLoad_combination()
        {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool __2nd_order_calculation;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("sj_3bars_connection_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_3bars_connection_type
    {
        
        [System.Xml.Serialization.XmlElementAttribute("bar1")]
        public Guid_list_type Bar1
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bar2")]
        public Guid_list_type Bar2
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bar3")]
        public Guid_list_type Bar3
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("load_combination")]
        public System.Collections.Generic.List<Sj_3bars_connection_typeLoad_combination> Load_combination
        {
            get
            {
                return this._load_combination;
            }
            set
            {
                this._load_combination = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Load_combinationSpecified
        {
            get
            {
                return ((this.Load_combination != null) 
                            && (0 != this.Load_combination.Count));
            }
        }
        #region Constructors
        public Sj_3bars_connection_type()
        {
            this._load_combination = new System.Collections.Generic.List<Sj_3bars_connection_typeLoad_combination>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Sj_3bars_connection_typeLoad_combination> _load_combination;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Sj_3bars_connection_typeLoad_combination", AnonymousType=true, Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sj_3bars_connection_typeLoad_combination
    {
        
        [System.Xml.Serialization.XmlElementAttribute("bar1_forces")]
        public Sj_force_type Bar1_forces
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bar2_forces")]
        public Sj_force_type Bar2_forces
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bar3_forces")]
        public Sj_force_type Bar3_forces
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("_2nd_order_calculation")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool _2nd_order_calculation
        {
            get
            {
                return this.__2nd_order_calculation;
            }
            set
            {
                this.__2nd_order_calculation = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return this._anyAttribute;
            }
            set
            {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified
        {
            get
            {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        #region Constructors
        public Sj_3bars_connection_typeLoad_combination()
        {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool __2nd_order_calculation;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("steel_joint_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Steel_joint_type
    {
        
        [System.Xml.Serialization.XmlElementAttribute("column_splice_solution1")]
        public Steel_joint_typeColumn_splice_solution1 Column_splice_solution1
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("column_splice_solution2")]
        public Steel_joint_typeColumn_splice_solution2 Column_splice_solution2
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("column_splice_solution3")]
        public Steel_joint_typeColumn_splice_solution3 Column_splice_solution3
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("column_splice_solution4")]
        public Steel_joint_typeColumn_splice_solution4 Column_splice_solution4
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("column_splice_solution5")]
        public Steel_joint_typeColumn_splice_solution5 Column_splice_solution5
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("column_splice_solution6")]
        public Steel_joint_typeColumn_splice_solution6 Column_splice_solution6
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_splice_solution1")]
        public Steel_joint_typeBeam_splice_solution1 Beam_splice_solution1
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_splice_solution2")]
        public Steel_joint_typeBeam_splice_solution2 Beam_splice_solution2
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_splice_solution3")]
        public Steel_joint_typeBeam_splice_solution3 Beam_splice_solution3
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_splice_solution4")]
        public Steel_joint_typeBeam_splice_solution4 Beam_splice_solution4
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_splice_solution5")]
        public Steel_joint_typeBeam_splice_solution5 Beam_splice_solution5
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_splice_solution6")]
        public Steel_joint_typeBeam_splice_solution6 Beam_splice_solution6
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_splice_solution7")]
        public Steel_joint_typeBeam_splice_solution7 Beam_splice_solution7
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("column_base_solution1")]
        public Steel_joint_typeColumn_base_solution1 Column_base_solution1
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("column_base_solution2")]
        public Steel_joint_typeColumn_base_solution2 Column_base_solution2
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_beam_solution1")]
        public Steel_joint_typeBeam_to_beam_solution1 Beam_to_beam_solution1
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_beam_solution2")]
        public Steel_joint_typeBeam_to_beam_solution2 Beam_to_beam_solution2
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_beam_solution3")]
        public Steel_joint_typeBeam_to_beam_solution3 Beam_to_beam_solution3
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_beam_solution4")]
        public Steel_joint_typeBeam_to_beam_solution4 Beam_to_beam_solution4
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_beam_solution5")]
        public Steel_joint_typeBeam_to_beam_solution5 Beam_to_beam_solution5
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_column_solution1")]
        public Steel_joint_typeBeam_to_column_solution1 Beam_to_column_solution1
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_column_solution2")]
        public Steel_joint_typeBeam_to_column_solution2 Beam_to_column_solution2
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_column_solution3")]
        public Steel_joint_typeBeam_to_column_solution3 Beam_to_column_solution3
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_column_solution4")]
        public Steel_joint_typeBeam_to_column_solution4 Beam_to_column_solution4
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_column_solution5a")]
        public Steel_joint_typeBeam_to_column_solution5a Beam_to_column_solution5a
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_column_solution5b")]
        public Steel_joint_typeBeam_to_column_solution5b Beam_to_column_solution5b
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_column_solution6")]
        public Steel_joint_typeBeam_to_column_solution6 Beam_to_column_solution6
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_column_solution7")]
        public Steel_joint_typeBeam_to_column_solution7 Beam_to_column_solution7
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("beam_to_column_solution8")]
        public Steel_joint_typeBeam_to_column_solution8 Beam_to_column_solution8
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution1")]
        public Steel_joint_typeKnee_solution1 Knee_solution1
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution2")]
        public Steel_joint_typeKnee_solution2 Knee_solution2
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution3")]
        public Steel_joint_typeKnee_solution3 Knee_solution3
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution4")]
        public Steel_joint_typeKnee_solution4 Knee_solution4
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution5a")]
        public Steel_joint_typeKnee_solution5a Knee_solution5a
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution5b")]
        public Steel_joint_typeKnee_solution5b Knee_solution5b
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution6a")]
        public Steel_joint_typeKnee_solution6a Knee_solution6a
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution6b")]
        public Steel_joint_typeKnee_solution6b Knee_solution6b
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution7")]
        public Steel_joint_typeKnee_solution7 Knee_solution7
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("knee_solution8")]
        public Steel_joint_typeKnee_solution8 Knee_solution8
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution1y")]
        public Steel_joint_typeBracing_solution1y Bracing_solution1y
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution1x")]
        public Steel_joint_typeBracing_solution1x Bracing_solution1x
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution1k")]
        public Steel_joint_typeBracing_solution1k Bracing_solution1k
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution2y")]
        public Steel_joint_typeBracing_solution2y Bracing_solution2y
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution2x")]
        public Steel_joint_typeBracing_solution2x Bracing_solution2x
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution2k")]
        public Steel_joint_typeBracing_solution2k Bracing_solution2k
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution3y")]
        public Steel_joint_typeBracing_solution3y Bracing_solution3y
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution3x")]
        public Steel_joint_typeBracing_solution3x Bracing_solution3x
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution3k")]
        public Steel_joint_typeBracing_solution3k Bracing_solution3k
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution4")]
        public Steel_joint_typeBracing_solution4 Bracing_solution4
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution5")]
        public Steel_joint_typeBracing_solution5 Bracing_solution5
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bracing_solution6")]
        public Steel_joint_typeBracing_solution6 Bracing_solution6
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("component", Namespace="urn:pribedex")]
        [System.Xml.Serialization.XmlArray("topology")]
        public System.Collections.Generic.List<Sj_component_type> Topology
        {
            get
            {
                return this._topology;
            }
            set
            {
                this._topology = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TopologySpecified
        {
            get
            {
                return ((this.Topology != null) 
                            && (0 != this.Topology.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="dateTime", AttributeName="last_change")]
        public System.DateTime Last_change
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id
        {
            get
            {
                return this._hash_order_id;
            }
            set
            {
                this._hash_order_id = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        [System.ComponentModel.DefaultValueAttribute("SJ")]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="version")]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int Version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return this._anyAttribute;
            }
            set
            {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified
        {
            get
            {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        #region Constructors
        public Steel_joint_type()
        {
            this._topology = new System.Collections.Generic.List<Sj_component_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        #endregion
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Sj_component_type> _topology;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _name = "SJ";
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int _version = 1;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeColumn_splice_solution1", AnonymousType=true, Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Steel_joint_typeColumn_splice_solution1
    {
        
        [System.Xml.Serialization.XmlElementAttribute("connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeColumn_splice_solution2", AnonymousType=true, Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Steel_joint_typeColumn_splice_solution2
    {
        
        [System.Xml.Serialization.XmlElementAttribute("connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get;
            set;
        }
    }
}
