using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("internal_panel_type", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Internal_panel_type {
        
        [XmlElement("region")]
        public Region_type Region {
            get;
            set;
        }
        
        [XmlIgnore()]
        public bool RegionSpecified {
            get {
                return ((this.Region != null) 
                            && (0 != this.Region.Contour.Count));
            }
        }
        
        [XmlAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [XmlIgnore()]
        private double _mesh_size;
        
        [DefaultValue(typeof(double), "0")]
        [XmlAttribute("mesh_size")]
        public double Mesh_size {
            get {
                return this._mesh_size;
            }
            set {
                this._mesh_size = value;
            }
        }
        
        [XmlIgnore()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Internal_panel_type() {
            this.Region = new Region_type();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("timber_factors_type", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Timber_factors_type {
        
        [XmlIgnore()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [XmlAttribute("gamma_m_u")]
        public double Gamma_m_u {
            get;
            set;
        }
        
        [XmlAttribute("gamma_m_as")]
        public double Gamma_m_as {
            get;
            set;
        }
        
        [XmlAttribute("kdef_U")]
        public double Kdef_U {
            get;
            set;
        }
        
        [XmlAttribute("kdef_Sq")]
        public double Kdef_Sq {
            get;
            set;
        }
        
        [XmlAttribute("kdef_Sf")]
        public double Kdef_Sf {
            get;
            set;
        }
        
        [XmlAttribute("kdef_Sc")]
        public double Kdef_Sc {
            get;
            set;
        }
        
        [XmlAttribute("service_class", DataType="unsignedByte")]
        public byte Service_class {
            get;
            set;
        }
        
        [XmlAttribute("system_factor")]
        public double System_factor {
            get;
            set;
        }
        
        [XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Timber_factors_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("panel_connections_type", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Panel_connections_type {
        
        [XmlElement("bottom_edge")]
        public Conn_side_type Bottom_edge {
            get;
            set;
        }
        
        [XmlElement("right_edge")]
        public Conn_side_type Right_edge {
            get;
            set;
        }
        
        [XmlElement("top_edge")]
        public Conn_side_type Top_edge {
            get;
            set;
        }
        
        [XmlElement("left_edge")]
        public Conn_side_type Left_edge {
            get;
            set;
        }
        
        [XmlElement("internal_edges")]
        public Conn_side_type Internal_edges {
            get;
            set;
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("panel_type", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Panel_type {
        
        [XmlElement("direction")]
        public Point_type_3d Direction {
            get;
            set;
        }

        [XmlElement("anchor_point")]
        public Point_type_3d Anchor_point {
            get;
            set;
        }

        [XmlElement("local_pos")]
        public Point_type_3d Local_pos {
            get;
            set;
        }

        [XmlElement("region")]
        public Region_type Region {
            get;
            set;
        }
        
        [XmlIgnore()]
        private string _hash_order_id = "-1";

        [XmlIgnore()]
        private string _name = "";

        [XmlIgnore()]
        private bool _in_situ_fabricated;

        [XmlIgnore()]
        private double _orthotropy = 1;

        [XmlIgnore()]
        private bool _ecc_calc;

        [XmlIgnore()]
        private bool _ecc_crack;

        [XmlIgnore()]
        private bool _internal_moving_local;

        [XmlIgnore()]
        private bool _external_moving_local;

        [XmlIgnore()]
        private bool _forced_plate;

        [XmlIgnore()]
        private double _panel_width = 1.5;

        [XmlIgnore()]
        private double _ignored_distance = 0.02;

        [XmlIgnore()]
        private bool _ignored_in_stability;

        [XmlIgnore()]
        private int _stage = 1;

        [XmlIgnore()]
        private string _end_stage = "last_stage";
        
        [XmlIgnore()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [XmlElement("internal_panels")]
        public Panel_typeInternal_panels Internal_panels {
            get;
            set;
        }
        
        [XmlElement("timber_application_data")]
        public Panel_typeTimber_application_data Timber_application_data {
            get;
            set;
        }
        
        [XmlElement("camber_simulation")]
        public Camber_type Camber_simulation {
            get;
            set;
        }
        
        [XmlElement("connections")]
        public Panel_connections_type Connections {
            get;
            set;
        }
        
        [XmlElement("internal_plastic_limit_forces")]
        public Plasticity_type_3d Internal_plastic_limit_forces {
            get;
            set;
        }
        
        [XmlElement("internal_plastic_limit_moments")]
        public Plasticity_type_3d Internal_plastic_limit_moments {
            get;
            set;
        }

        [XmlElement("external_plastic_limit_forces")]
        public Plasticity_type_3d External_plastic_limit_forces {
            get;
            set;
        }
        
        [XmlElement("external_plastic_limit_moments")]
        public Plasticity_type_3d External_plastic_limit_moments {
            get;
            set;
        }
        
        [XmlElement("internal_stiffness")]
        public Stiffness_with_friction Internal_stiffness {
            get;
            set;
        }

        [XmlElement("external_stiffness")]
        public Stiffness_with_friction External_stiffness {
            get;
            set;
        }
        
        [XmlElement("internal_rigidity")]
        public Rigidity_data_type3 Internal_rigidity {
            get;
            set;
        }
        
        [XmlElement("internal_predefined_rigidity")]
        public Reference_type Internal_predefined_rigidity {
            get;
            set;
        }
        
        [XmlElement("internal_rigidity_group")]
        public Rigidity_group_type3 Internal_rigidity_group {
            get;
            set;
        }
        
        [XmlElement("external_rigidity")]
        public Rigidity_data_type3 External_rigidity {
            get;
            set;
        }
        
        [XmlElement("external_predefined_rigidity")]
        public Reference_type External_predefined_rigidity {
            get;
            set;
        }
        
        [XmlElement("external_rigidity_group")]
        public Rigidity_group_type3 External_rigidity_group {
            get;
            set;
        }
        
        [XmlElement("colouring")]
        public Entity_color Colouring {
            get;
            set;
        }
        
        [XmlAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [XmlAttribute("last_change")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [XmlAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
        [DefaultValue(typeof(string), "-1")]
        [XmlAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }
        
        [XmlAttribute("type")]
        public Paneltype Type {
            get;
            set;
        }
        
        [XmlAttribute("complex_material")]
        public string Complex_material {
            get;
            set;
        }
        
        [XmlAttribute("complex_section")]
        public string Complex_section {
            get;
            set;
        }
        
        [DefaultValue(typeof(string), "")]
        [XmlAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        [XmlAttribute("panelname")]
        public string Panelname {
            get;
            set;
        }
        
        [DefaultValue(typeof(bool), "false")]
        [XmlAttribute("in_situ_fabricated")]
        public bool In_situ_fabricated {
            get {
                return this._in_situ_fabricated;
            }
            set {
                this._in_situ_fabricated = value;
            }
        }
        
        [XmlAttribute("gap")]
        public double Gap {
            get;
            set;
        }
        
        [DefaultValue(typeof(double), "1")]
        [XmlAttribute("orthotropy")]
        public double Orthotropy {
            get {
                return this._orthotropy;
            }
            set {
                this._orthotropy = value;
            }
        }
        
        [XmlAttribute("thickness")]
        public double Thickness {
            get;
            set;
        }

        [XmlAttribute("alignment")]
        public Ver_align Alignment {
            get;
            set;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("align_offset")]
        public double Align_offsetValue
        {
            get;
            set;
        }

        [XmlIgnore()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Align_offsetValueSpecified
        {
            get;
            set;
        }

        [XmlIgnore()]
        public double? Align_offset
        {
            get
            {
                if (this.Align_offsetValueSpecified)
                {
                    return new double?(this.Align_offsetValue);
                }
                return null;
            }
            set
            {
                this.Align_offsetValue = value.GetValueOrDefault();
                this.Align_offsetValueSpecified = value.HasValue;
            }
        }
        
        [DefaultValue(typeof(bool), "false")]
        [XmlAttribute("ecc_calc")]
        public bool Ecc_calc {
            get {
                return this._ecc_calc;
            }
            set {
                this._ecc_calc = value;
            }
        }
        
        [DefaultValue(typeof(bool), "false")]
        [XmlAttribute("ecc_crack")]
        public bool Ecc_crack {
            get {
                return this._ecc_crack;
            }
            set {
                this._ecc_crack = value;
            }
        }
        
        [DefaultValue(typeof(bool), "false")]
        [XmlAttribute("internal_moving_local")]
        public bool Internal_moving_local {
            get {
                return this._internal_moving_local;
            }
            set {
                this._internal_moving_local = value;
            }
        }
        
        [DefaultValue(typeof(bool), "false")]
        [XmlAttribute("external_moving_local")]
        public bool External_moving_local {
            get {
                return this._external_moving_local;
            }
            set {
                this._external_moving_local = value;
            }
        }
        
        [DefaultValue(typeof(bool), "false")]
        [XmlAttribute("forced_plate")]
        public bool Forced_plate {
            get {
                return this._forced_plate;
            }
            set {
                this._forced_plate = value;
            }
        }
        
        [DefaultValue(typeof(double), "1.5")]
        [XmlAttribute("panel_width")]
        public double Panel_width {
            get {
                return this._panel_width;
            }
            set {
                this._panel_width = value;
            }
        }
        
        [XmlAttribute("panel_type")]
        public string Panel_typeProperty {
            get;
            set;
        }
        
        [DefaultValue(typeof(double), "0.02")]
        [XmlAttribute("ignored_distance")]
        public double Ignored_distance {
            get {
                return this._ignored_distance;
            }
            set {
                this._ignored_distance = value;
            }
        }
        
        [DefaultValue(typeof(bool), "false")]
        [XmlAttribute("ignored_in_stability")]
        public bool Ignored_in_stability {
            get {
                return this._ignored_in_stability;
            }
            set {
                this._ignored_in_stability = value;
            }
        }
        
        [DefaultValue(typeof(int), "1")]
        [XmlAttribute("stage")]
        public int Stage {
            get {
                return this._stage;
            }
            set {
                this._stage = value;
            }
        }
        
        [DefaultValue(typeof(string), "last_stage")]
        [XmlAttribute("end_stage")]
        public string End_stage {
            get {
                return this._end_stage;
            }
            set {
                this._end_stage = value;
            }
        }
        
        [XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Panel_type()
        {
            this.Region = new Region_type();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("Panel_typeInternal_panels", AnonymousType = true, Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Panel_typeInternal_panels {
        
        [XmlIgnore()]
        private System.Collections.Generic.List<Internal_panel_type> _item;
        [XmlIgnore()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [XmlElement("item")]
        public System.Collections.Generic.List<Internal_panel_type> Item {
            get {
                return this._item;
            }
            set {
                this._item = value;
            }
        }
        
        [XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Panel_typeInternal_panels() {
            this._item = new System.Collections.Generic.List<Internal_panel_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("Panel_typeTimber_application_data", AnonymousType = true, Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Panel_typeTimber_application_data {
        
        [XmlElement("factors")]
        public Timber_factors_type Factors {
            get;
            set;
        }
        
        [XmlAttribute("panel_type")]
        public string Panel_type {
            get;
            set;
        }
        
        [XmlIgnore()]
        private bool _shear_coupling = true;

        [XmlIgnore()]
        private bool _glued_narrow_sides = true;
        
        [XmlIgnore()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [DefaultValue(typeof(bool), "true")]
        [XmlAttribute("shear_coupling")]
        public bool Shear_coupling {
            get {
                return this._shear_coupling;
            }
            set {
                this._shear_coupling = value;
            }
        }
        
        [DefaultValue(typeof(bool), "true")]
        [XmlAttribute("glued_narrow_sides")]
        public bool Glued_narrow_sides {
            get {
                return this._glued_narrow_sides;
            }
            set {
                this._glued_narrow_sides = value;
            }
        }
        
        [XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Panel_typeTimber_application_data() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("ec_edge_list_item_type", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Ec_edge_list_item_type {
        
        [XmlElement("edge_connection")]
        public Ec_type Edge_connection {
            get;
            set;
        }
        
        [XmlAttribute("edge_index")]
        public ushort Edge_index {
            get;
            set;
        }
        
        [XmlIgnore()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Ec_edge_list_item_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("pile_rigidity_group_type", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Pile_rigidity_group_type {
        
        [XmlIgnore()]
        private System.Collections.Generic.List<Stiffness_motion_record> _springs;
        
        [XmlIgnore()]
        private System.Collections.Generic.List<Plasticity3d_force_record> _plastic_limits;
        
        [XmlElement("springs")]
        public System.Collections.Generic.List<Stiffness_motion_record> Springs {
            get {
                return this._springs;
            }
            set {
                this._springs = value;
            }
        }
        
        public Pile_rigidity_group_type() {
            this._springs = new System.Collections.Generic.List<Stiffness_motion_record>();
            this._plastic_limits = new System.Collections.Generic.List<Plasticity3d_force_record>();
        }
        
        [XmlElement("plastic_limits")]
        public System.Collections.Generic.List<Plasticity3d_force_record> Plastic_limits {
            get {
                return this._plastic_limits;
            }
            set {
                this._plastic_limits = value;
            }
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("pile_rigidity_group_type1", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Pile_rigidity_group_type1 {
        
        [XmlElement("spring")]
        public Stiff_base_type Spring {
            get;
            set;
        }
        
        [XmlElement("plastic_limit_forces")]
        public Plasticity_type Plastic_limit_forces {
            get;
            set;
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("pile_rigidity_group_type2", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Pile_rigidity_group_type2 {
        
        [XmlIgnore()]
        private System.Collections.Generic.List<Stiff_base_type> _spring;
        
        [XmlIgnore()]
        private System.Collections.Generic.List<Plasticity_type> _plastic_limit_forces;
        
        [XmlElement("spring")]
        public System.Collections.Generic.List<Stiff_base_type> Spring {
            get {
                return this._spring;
            }
            set {
                this._spring = value;
            }
        }
        
        public Pile_rigidity_group_type2() {
            this._spring = new System.Collections.Generic.List<Stiff_base_type>();
            this._plastic_limit_forces = new System.Collections.Generic.List<Plasticity_type>();
        }
        
        [XmlElement("plastic_limit_forces")]
        public System.Collections.Generic.List<Plasticity_type> Plastic_limit_forces {
            get {
                return this._plastic_limit_forces;
            }
            set {
                this._plastic_limit_forces = value;
            }
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlInclude(typeof(Rigidity_group_type1))]
    [XmlType("rigidity_group_type0", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Rigidity_group_type0 {
        
        [XmlIgnore()]
        private System.Collections.Generic.List<Stiffness_motion_record> _springs;
        
        [XmlIgnore()]
        private System.Collections.Generic.List<Plasticity3d_force_record> _plastic_limits;
        
        [XmlIgnore()]
        private double _wx;
        
        [XmlElement("springs")]
        public System.Collections.Generic.List<Stiffness_motion_record> Springs {
            get {
                return this._springs;
            }
            set {
                this._springs = value;
            }
        }
        
        public Rigidity_group_type0() {
            this._springs = new System.Collections.Generic.List<Stiffness_motion_record>();
            this._plastic_limits = new System.Collections.Generic.List<Plasticity3d_force_record>();
        }
        
        [XmlElement("plastic_limits")]
        public System.Collections.Generic.List<Plasticity3d_force_record> Plastic_limits {
            get {
                return this._plastic_limits;
            }
            set {
                this._plastic_limits = value;
            }
        }
        
        [DefaultValue(typeof(double), "0")]
        [XmlAttribute("Wx")]
        public double Wx {
            get {
                return this._wx;
            }
            set {
                this._wx = value;
            }
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("rigidity_group_type1", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Rigidity_group_type1 : Rigidity_group_type0 {
        
        [XmlIgnore()]
        private Detach_type _detach;
        
        [DefaultValue(Detach_type.Empty)]
        [XmlAttribute("detach")]
        public Detach_type Detach {
            get {
                return this._detach;
            }
            set {
                this._detach = value;
            }
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("rigidity_datalib_type1", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Rigidity_datalib_type1 {
        
        [XmlElement("rigidity")]
        public Rigidity_data_type1 Rigidity {
            get;
            set;
        }
        
        [XmlElement("rigidity_group")]
        public Rigidity_group_type1 Rigidity_group {
            get;
            set;
        }
        
        [XmlAttribute("name")]
        public string Name {
            get;
            set;
        }
        
        [XmlAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [XmlAttribute("last_change")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [XmlAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
        [XmlIgnore()]
        private string _hash_order_id = "-1";
        
        [XmlIgnore()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [DefaultValue(typeof(string), "-1")]
        [XmlAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }
        
        [XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Rigidity_datalib_type1() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [Serializable]
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [XmlType("rigidity_datalib_type2", Namespace="urn:pribedex")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    public class Rigidity_datalib_type2 {
        
        [XmlElement("rigidity")]
        public Rigidity_data_type2 Rigidity {
            get;
            set;
        }
        
        [XmlElement("rigidity_group")]
        public Rigidity_group_type2 Rigidity_group {
            get;
            set;
        }
        
        [XmlAttribute("name")]
        public string Name {
            get;
            set;
        }
        
        [XmlAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [XmlAttribute("last_change")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [XmlAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
        [XmlIgnore()]
        private string _hash_order_id = "-1";
        
        [XmlIgnore()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [DefaultValue(typeof(string), "-1")]
        [XmlAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }
        
        [XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Rigidity_datalib_type2() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
}
