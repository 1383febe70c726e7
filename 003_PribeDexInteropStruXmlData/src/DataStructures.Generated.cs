#pragma warning disable 1591

namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("rf_wire_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Rf_wire_type {
        
        [System.ComponentModel.DefaultValueAttribute(Wire_profile_type.Ribbed)]
        [System.Xml.Serialization.XmlAttributeAttribute("profile")]
        public Wire_profile_type Profile {
            get {
                return this._profile;
            }
            set {
                this._profile = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("diameter")]
        public double Diameter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("reinforcing_material")]
        public string Reinforcing_material {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Wire_profile_type _profile = Wire_profile_type.Ribbed;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Rf_wire_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("shell_rf_params_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Shell_rf_params_type {
        
        [System.Xml.Serialization.XmlElementAttribute("base_shell")]
        public Guid_list_type Base_shell {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("center")]
        public Shell_rf_params_typeCenter Center {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("x_direction")]
        public Point_type_3d X_direction {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("y_direction")]
        public Point_type_3d Y_direction {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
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
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("single_layer_reinforcement")]
        public bool Single_layer_reinforcement {
            get {
                return this._single_layer_reinforcement;
            }
            set {
                this._single_layer_reinforcement = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _single_layer_reinforcement;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Shell_rf_params_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Shell_rf_params_typeCenter", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Shell_rf_params_typeCenter {
        
        [System.Xml.Serialization.XmlAttributeAttribute("x")]
        public double X {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("y")]
        public double Y {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("z")]
        public double Z {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("polar_system")]
        public bool Polar_system {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Shell_rf_params_typeCenter() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("bar_rf_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Bar_rf_type {
        
        [System.Xml.Serialization.XmlElementAttribute("base_bar")]
        public Guid_list_type Base_bar {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wire")]
        public Rf_wire_type Wire {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stirrups")]
        public Bar_rf_typeStirrups Stirrups {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("longitudinal_bar")]
        public Bar_rf_typeLongitudinal_bar Longitudinal_bar {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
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
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Bar_rf_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Bar_rf_typeStirrups", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Bar_rf_typeStirrups {
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("start")]
        public double Start {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("end")]
        public double End {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("distance")]
        public double Distance {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Bar_rf_typeStirrups() {
            this.Region = new Region_type();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Bar_rf_typeLongitudinal_bar", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Bar_rf_typeLongitudinal_bar {
        
        [System.Xml.Serialization.XmlElementAttribute("cross-sectional_position")]
        public Point_type_2d Crosssectional_position {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("anchorage")]
        public Start_end_type Anchorage {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("prescribed_lengthening")]
        public Start_end_type Prescribed_lengthening {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("start")]
        public double Start {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("end")]
        public double End {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("auxiliary")]
        public bool Auxiliary {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Bar_rf_typeLongitudinal_bar() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("beam_ed_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Beam_ed_type {
        
        [System.Xml.Serialization.XmlAttributeAttribute("t_left")]
        public double T_left {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("t_right")]
        public double T_right {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Beam_ed_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("beam_reduction_zone_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Beam_reduction_zone_type {
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("moment_reduction")]
        public bool Moment_reduction {
            get {
                return this._moment_reduction;
            }
            set {
                this._moment_reduction = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("shear_reduction")]
        public bool Shear_reduction {
            get {
                return this._shear_reduction;
            }
            set {
                this._shear_reduction = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("automatic_extent_definition")]
        public bool Automatic_extent_definition {
            get {
                return this._automatic_extent_definition;
            }
            set {
                this._automatic_extent_definition = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extent_definition")]
        public Beam_ed_type Extent_definition {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("base_beam")]
        public string Base_beam {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("moment_reduction_method")]
        public Mrm_type Moment_reduction_method {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("connected_to")]
        public string Connected_to {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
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
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _moment_reduction = true;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _shear_reduction = true;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _automatic_extent_definition;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Beam_reduction_zone_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("punching_area_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Punching_area_type {
        
        [System.ComponentModel.DefaultValueAttribute("PU")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("nodal_force_method")]
        public bool Nodal_force_method {
            get {
                return this._nodal_force_method;
            }
            set {
                this._nodal_force_method = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(1.5D)]
        [System.Xml.Serialization.XmlAttributeAttribute("distance_of_perimeter")]
        public double Distance_of_perimeter {
            get {
                return this._distance_of_perimeter;
            }
            set {
                this._distance_of_perimeter = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("perimeter_is_average")]
        public bool Perimeter_is_average {
            get {
                return this._perimeter_is_average;
            }
            set {
                this._perimeter_is_average = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("base_shell")]
        public Guid_list_type Base_shell {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connected_bar")]
        public System.Collections.Generic.List<Guid_list_type> Connected_bar {
            get {
                return this._connected_bar;
            }
            set {
                this._connected_bar = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Connected_barSpecified {
            get {
                return ((this.Connected_bar != null) 
                            && (0 != this.Connected_bar.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_pos")]
        public Point_type_3d Local_pos {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_x")]
        public Point_type_3d Local_x {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_y")]
        public Point_type_3d Local_y {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reference_points_offset")]
        public Point_type_3d Reference_points_offset {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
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
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("manual_design")]
        public bool Manual_design {
            get {
                return this._manual_design;
            }
            set {
                this._manual_design = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(Shell_force_type.Integration)]
        [System.Xml.Serialization.XmlAttributeAttribute("shell_internal_force_method")]
        public Shell_force_type Shell_internal_force_method {
            get {
                return this._shell_internal_force_method;
            }
            set {
                this._shell_internal_force_method = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _name = "PU";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _nodal_force_method = true;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _distance_of_perimeter = 1.5D;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _perimeter_is_average = true;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Guid_list_type> _connected_bar;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _manual_design;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Shell_force_type _shell_internal_force_method;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Punching_area_type() {
            this._connected_bar = new System.Collections.Generic.List<Guid_list_type>();
            this.Region = new Region_type();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("wbr_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Wbr_type {
        
        [System.Xml.Serialization.XmlElementAttribute("connected_wall")]
        public Guid_list_type Connected_wall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pt")]
        public Point_type_3d Pt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dir")]
        public Point_type_3d Dir {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stirrup_pt")]
        public Point_type_3d Stirrup_pt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stirrup_dir")]
        public Point_type_3d Stirrup_dir {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("punching_area_wall_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Punching_area_wall_type {
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("downward")]
        public bool Downward {
            get {
                return this._downward;
            }
            set {
                this._downward = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("manual_design")]
        public bool Manual_design {
            get {
                return this._manual_design;
            }
            set {
                this._manual_design = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("PU")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(1.5)]
        [System.Xml.Serialization.XmlAttributeAttribute("distance_of_perimeter")]
        public double Distance_of_perimeter {
            get {
                return this._distance_of_perimeter;
            }
            set {
                this._distance_of_perimeter = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(1000D)]
        [System.Xml.Serialization.XmlAttributeAttribute("perimeter_length_limit")]
        public double Perimeter_length_limit {
            get {
                return this._perimeter_length_limit;
            }
            set {
                this._perimeter_length_limit = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(1.5)]
        [System.Xml.Serialization.XmlAttributeAttribute("end_limit")]
        public double End_limit {
            get {
                return this._end_limit;
            }
            set {
                this._end_limit = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("perimeter_is_average")]
        public bool Perimeter_is_average {
            get {
                return this._perimeter_is_average;
            }
            set {
                this._perimeter_is_average = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(Shell_force_type.Integration)]
        [System.Xml.Serialization.XmlAttributeAttribute("shell_internal_force_method")]
        public Shell_force_type Shell_internal_force_method {
            get {
                return this._shell_internal_force_method;
            }
            set {
                this._shell_internal_force_method = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("base_shell")]
        public Guid_list_type Base_shell {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_pos")]
        public Point_type_3d Local_pos {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_x")]
        public Point_type_3d Local_x {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_y")]
        public Point_type_3d Local_y {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reference_points_offset")]
        public Point_type_3d Reference_points_offset {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wall_base_ray")]
        public System.Collections.Generic.List<Wbr_type> Wall_base_ray {
            get {
                return this._wall_base_ray;
            }
            set {
                this._wall_base_ray = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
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
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _name = "PU";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _distance_of_perimeter = 1.5;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _perimeter_length_limit = 1000.0;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _end_limit = 1.5;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _perimeter_is_average = true;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _downward;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _manual_design;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Shell_force_type _shell_internal_force_method;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Wbr_type> _wall_base_ray;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Punching_area_wall_type() {
            this._wall_base_ray = new System.Collections.Generic.List<Wbr_type>();
            this.Region = new Region_type();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("psh_data", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Psh_data {
        
        [System.Xml.Serialization.XmlAttributeAttribute("diameter")]
        public Psh_diameter_value Diameter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("cd")]
        public double Cd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("n_x_dir")]
        public int N_x_dir {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("n_y_dir")]
        public int N_y_dir {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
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
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Psh_data() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
}

#pragma warning restore 1591
