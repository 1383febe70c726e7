// Schema classes that no file declared: geometry, loads, supports, rigidity data, storeys and the
// fictitious elements. Written in the style of the generated files beside them, with the members
// that this project, 002 Fluent.StruXML and the program's StruXML converters use.
namespace PribeDex.Interop.StruXml.Data {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("region_type", Namespace="urn:pribedex")]
    public class Region_type {

        public Region_type() {
            this.Contour = new List<Contour_type>();
        }

        [XmlElement("contour")]
        public List<Contour_type> Contour { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("contour_type", Namespace="urn:pribedex")]
    public class Contour_type {

        public Contour_type() {
            this.Edge = new List<Edge_type>();
        }

        [XmlElement("edge")]
        public List<Edge_type> Edge { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("edge_type", Namespace="urn:pribedex")]
    [XmlInclude(typeof(Curve_type))]
    public class Edge_type {

        public Edge_type() {
            this.Point = new List<Point_type_3d>();
        }

        [XmlElement("point")]
        public List<Point_type_3d> Point { get; set; }

        [XmlElement("normal")]
        public Point_type_3d Normal { get; set; }

        [XmlElement("x_axis")]
        public Point_type_3d X_axis { get; set; }

        [XmlElement("edge_connection")]
        public Ec_type Edge_connection { get; set; }

        [XmlAttribute("type")]
        public Edgetype Type { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("radius")]
        public double RadiusValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool RadiusValueSpecified { get; set; }

        [XmlIgnore]
        public Nullable<double> Radius {
            get {
                return RadiusValueSpecified ? new Nullable<double>(RadiusValue) : new Nullable<double>();
            }
            set {
                RadiusValue = value.GetValueOrDefault();
                RadiusValueSpecified = value.HasValue;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("start_angle")]
        public double Start_angleValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Start_angleValueSpecified { get; set; }

        [XmlIgnore]
        public Nullable<double> Start_angle {
            get {
                return Start_angleValueSpecified ? new Nullable<double>(Start_angleValue) : new Nullable<double>();
            }
            set {
                Start_angleValue = value.GetValueOrDefault();
                Start_angleValueSpecified = value.HasValue;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("end_angle")]
        public double End_angleValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool End_angleValueSpecified { get; set; }

        [XmlIgnore]
        public Nullable<double> End_angle {
            get {
                return End_angleValueSpecified ? new Nullable<double>(End_angleValue) : new Nullable<double>();
            }
            set {
                End_angleValue = value.GetValueOrDefault();
                End_angleValueSpecified = value.HasValue;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("ec_type", Namespace="urn:pribedex")]
    public class Ec_type {

        [XmlElement("rigidity")]
        public Rigidity_data_type3 Rigidity { get; set; }

        [XmlElement("predefined_rigidity")]
        public Reference_type Predefined_rigidity { get; set; }

        [XmlElement("rigidity_group")]
        public Rigidity_group_type3 Rigidity_group { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change { get; set; }

        [XmlAttribute("action")]
        public Modification_type Action { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [DefaultValue(false)]
        [XmlAttribute("moving_local")]
        public bool Moving_local { get; set; }

        [DefaultValue(false)]
        [XmlAttribute("joined_start_point")]
        public bool Joined_start_point { get; set; }

        [DefaultValue(false)]
        [XmlAttribute("joined_end_point")]
        public bool Joined_end_point { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("opt_localsys_type", Namespace="urn:pribedex")]
    public class Opt_localsys_type {

        [XmlElement("local_pos")]
        public Point_type_3d Local_pos { get; set; }

        [XmlElement("local_x")]
        public Point_type_3d Local_x { get; set; }

        [XmlElement("local_y")]
        public Point_type_3d Local_y { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("storey_type", Namespace="urn:pribedex")]
    public class Storey_type {

        [XmlElement("origo")]
        public Point_type_3d Origo { get; set; }

        [XmlElement("direction")]
        public Point_type_2d Direction { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change { get; set; }

        [XmlAttribute("action")]
        public Modification_type Action { get; set; }

        [XmlAttribute("dimension_x")]
        public double Dimension_x { get; set; }

        [XmlAttribute("dimension_y")]
        public double Dimension_y { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("bar_part_type", Namespace="urn:pribedex")]
    public class Bar_part_type {

        public Bar_part_type() {
            this.Connectivity = new List<Connectivity_type>();
        }

        [XmlElement("curve")]
        public Edge_type Curve { get; set; }

        [XmlElement("local-y")]
        public Point_type_3d Localy { get; set; }

        [XmlElement("connectivity")]
        public List<Connectivity_type> Connectivity { get; set; }

        [XmlElement("eccentricity")]
        public Eccentricity_type Eccentricity { get; set; }

        [XmlElement("end")]
        public Empty_type End { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("complex_material")]
        public string Complex_material { get; set; }

        [XmlAttribute("complex_section")]
        public string Complex_section { get; set; }

        [XmlAttribute("complex_composite")]
        public string Complex_composite { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("complex_section_type", Namespace="urn:pribedex")]
    public class Complex_section_type {

        public Complex_section_type() {
            this.Section = new List<Complex_section_typeSection>();
        }

        [XmlElement("section")]
        public List<Complex_section_typeSection> Section { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change { get; set; }

        [XmlAttribute("action")]
        public Modification_type Action { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("Complex_section_typeSection", Namespace="urn:pribedex", AnonymousType=true)]
    public class Complex_section_typeSection {

        [XmlElement("end")]
        public Empty_type End { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("pos")]
        public int Pos { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("Load_combination_typeLoad_case", Namespace="urn:pribedex", AnonymousType=true)]
    public class Load_combination_typeLoad_case {

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("gamma")]
        public double Gamma { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("resultant_type", Namespace="urn:pribedex")]
    public class Resultant_type {

        [XmlAttribute("val")]
        public double Val { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("point_load_type", Namespace="urn:pribedex")]
    public class Point_load_type {

        [XmlElement("direction")]
        public Point_type_3d Direction { get; set; }

        [XmlElement("load")]
        public Location_value Load { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change { get; set; }

        [XmlAttribute("action")]
        public Modification_type Action { get; set; }

        [XmlAttribute("load_case")]
        public string Load_case { get; set; }

        [XmlAttribute("comment")]
        public string Comment { get; set; }

        [XmlAttribute("load_type")]
        public Force_load_type Load_type { get; set; }

        [XmlAttribute("assigned_structure")]
        public string Assigned_structure { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("line_load_type", Namespace="urn:pribedex")]
    public class Line_load_type {

        public Line_load_type() {
            this.Load = new List<Location_value>();
        }

        [XmlElement("edge")]
        public Edge_type Edge { get; set; }

        [XmlElement("direction")]
        public Point_type_3d Direction { get; set; }

        [XmlElement("normal")]
        public Point_type_3d Normal { get; set; }

        [XmlElement("load")]
        public List<Location_value> Load { get; set; }

        [XmlElement("resultant")]
        public Resultant_type Resultant { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change { get; set; }

        [XmlAttribute("action")]
        public Modification_type Action { get; set; }

        [XmlAttribute("load_case")]
        public string Load_case { get; set; }

        [XmlAttribute("comment")]
        public string Comment { get; set; }

        [XmlAttribute("load_type")]
        public Force_load_type Load_type { get; set; }

        [XmlAttribute("assigned_structure")]
        public string Assigned_structure { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("stiff_base_type", Namespace="urn:pribedex")]
    public class Stiff_base_type {

        [XmlAttribute("neg")]
        public double Neg { get; set; }

        [XmlAttribute("pos")]
        public double Pos { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("stiffness_type", Namespace="urn:pribedex")]
    public class Stiffness_type {

        [XmlAttribute("x_neg")]
        public double X_neg { get; set; }

        [XmlAttribute("x_pos")]
        public double X_pos { get; set; }

        [XmlAttribute("y_neg")]
        public double Y_neg { get; set; }

        [XmlAttribute("y_pos")]
        public double Y_pos { get; set; }

        [XmlAttribute("z_neg")]
        public double Z_neg { get; set; }

        [XmlAttribute("z_pos")]
        public double Z_pos { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("stiffness_motion_record", Namespace="urn:pribedex")]
    [XmlInclude(typeof(Stiffness_record))]
    public class Stiffness_motion_record {

        [XmlAttribute("kx_neg")]
        public double Kx_neg { get; set; }

        [XmlAttribute("kx_pos")]
        public double Kx_pos { get; set; }

        [XmlAttribute("ky_neg")]
        public double Ky_neg { get; set; }

        [XmlAttribute("ky_pos")]
        public double Ky_pos { get; set; }

        [XmlAttribute("kz_neg")]
        public double Kz_neg { get; set; }

        [XmlAttribute("kz_pos")]
        public double Kz_pos { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("stiffness_record", Namespace="urn:pribedex")]
    public class Stiffness_record : Stiffness_motion_record {

        [XmlAttribute("cx_neg")]
        public double Cx_neg { get; set; }

        [XmlAttribute("cx_pos")]
        public double Cx_pos { get; set; }

        [XmlAttribute("cy_neg")]
        public double Cy_neg { get; set; }

        [XmlAttribute("cy_pos")]
        public double Cy_pos { get; set; }

        [XmlAttribute("cz_neg")]
        public double Cz_neg { get; set; }

        [XmlAttribute("cz_pos")]
        public double Cz_pos { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("rigidity_data_type0", Namespace="urn:pribedex")]
    [XmlInclude(typeof(Rigidity_data_type1))]
    public class Rigidity_data_type0 {

        [XmlElement("motions")]
        public Stiffness_type Motions { get; set; }

        [XmlElement("plastic_limit_forces")]
        public Plasticity_type_3d Plastic_limit_forces { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("rigidity_data_type1", Namespace="urn:pribedex")]
    [XmlInclude(typeof(Rigidity_data_type2))]
    public class Rigidity_data_type1 : Rigidity_data_type0 {

        [DefaultValue(Detach_type.Empty)]
        [XmlAttribute("detach")]
        public Detach_type Detach { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("rigidity_data_type2", Namespace="urn:pribedex")]
    [XmlInclude(typeof(Rigidity_data_type3))]
    public class Rigidity_data_type2 : Rigidity_data_type1 {

        [XmlElement("rotations")]
        public Stiffness_type Rotations { get; set; }

        [XmlElement("plastic_limit_moments")]
        public Plasticity_type_3d Plastic_limit_moments { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("rigidity_data_type3", Namespace="urn:pribedex")]
    public class Rigidity_data_type3 : Rigidity_data_type2 {

        [DefaultValue(0D)]
        [XmlAttribute("friction")]
        public double Friction { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("rigidity_group_type2", Namespace="urn:pribedex")]
    [XmlInclude(typeof(Rigidity_group_type3))]
    public class Rigidity_group_type2 {

        public Rigidity_group_type2() {
            this.Springs = new List<Stiffness_record>();
            this.Plastic_limits = new List<Plasticity3d_record>();
        }

        [XmlElement("springs")]
        public List<Stiffness_record> Springs { get; set; }

        [XmlElement("plastic_limits")]
        public List<Plasticity3d_record> Plastic_limits { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("rigidity_group_type3", Namespace="urn:pribedex")]
    public class Rigidity_group_type3 : Rigidity_group_type2 {

        [DefaultValue(Detach_type.Empty)]
        [XmlAttribute("detach")]
        public Detach_type Detach { get; set; }

        [DefaultValue(0D)]
        [XmlAttribute("friction")]
        public double Friction { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("support_rigidity_data_type", Namespace="urn:pribedex")]
    [XmlInclude(typeof(Point_support_type))]
    [XmlInclude(typeof(Line_support_type))]
    public class Support_rigidity_data_type {

        [XmlElement("group")]
        public Support_rigidity_data_typeGroup Group { get; set; }

        [XmlElement("directed")]
        public Support_rigidity_data_typeDirected Directed { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("Support_rigidity_data_typeDirected", Namespace="urn:pribedex", AnonymousType=true)]
    public class Support_rigidity_data_typeDirected {

        [XmlElement("direction")]
        public Point_type_3d Direction { get; set; }

        [XmlElement("mov")]
        public Stiff_base_type Mov { get; set; }

        [XmlElement("rot")]
        public Stiff_base_type Rot { get; set; }

        [XmlElement("plastic_limit_forces")]
        public Plasticity_type Plastic_limit_forces { get; set; }

        [XmlElement("plastic_limit_moments")]
        public Plasticity_type Plastic_limit_moments { get; set; }

        [XmlElement("rigidity_group")]
        public Support_rigidity_data_typeDirectedRigidity_group Rigidity_group { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("Support_rigidity_data_typeDirectedRigidity_group", Namespace="urn:pribedex", AnonymousType=true)]
    public class Support_rigidity_data_typeDirectedRigidity_group {

        public Support_rigidity_data_typeDirectedRigidity_group() {
            this.Springs = new List<Stiff_base_type>();
            this.Plastic_limits = new List<Plasticity_type>();
        }

        [XmlElement("springs")]
        public List<Stiff_base_type> Springs { get; set; }

        [XmlElement("plastic_limits")]
        public List<Plasticity_type> Plastic_limits { get; set; }

        [XmlAttribute("type")]
        public Motion_type Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("line_support_type", Namespace="urn:pribedex")]
    public class Line_support_type : Support_rigidity_data_type {

        [XmlElement("edge")]
        public Edge_type Edge { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change { get; set; }

        [XmlAttribute("action")]
        public Modification_type Action { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("connected_points_type", Namespace="urn:pribedex")]
    public class Connected_points_type {

        public Connected_points_type() {
            this.Point = new List<Point_type_3d>();
            this.Ref = new List<Reference_type>();
        }

        [XmlElement("point")]
        public List<Point_type_3d> Point { get; set; }

        [XmlElement("local_x")]
        public Point_type_3d Local_x { get; set; }

        [XmlElement("local_y")]
        public Point_type_3d Local_y { get; set; }

        [XmlElement("rigidity")]
        public Rigidity_data_type2 Rigidity { get; set; }

        [XmlElement("predefined_rigidity")]
        public Reference_type Predefined_rigidity { get; set; }

        [XmlElement("rigidity_group")]
        public Rigidity_group_type2 Rigidity_group { get; set; }

        [XmlElement("ref")]
        public List<Reference_type> Ref { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("virtual_bar_type", Namespace="urn:pribedex")]
    public class Virtual_bar_type {

        public Virtual_bar_type() {
            this.Connectivity = new List<Connectivity_type>();
        }

        [XmlElement("edge")]
        public Edge_type Edge { get; set; }

        [XmlElement("connectivity")]
        public List<Connectivity_type> Connectivity { get; set; }

        [XmlElement("local-y")]
        public Point_type_3d Localy { get; set; }

        [XmlElement("truss_behaviour")]
        public Simple_truss_chr_type Truss_behaviour { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change { get; set; }

        [XmlAttribute("action")]
        public Modification_type Action { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("AE")]
        public double AE { get; set; }

        [XmlAttribute("ItG")]
        public double ItG { get; set; }

        [XmlAttribute("I1E")]
        public double I1E { get; set; }

        [XmlAttribute("I2E")]
        public double I2E { get; set; }

        [XmlAttribute("mass")]
        public double Unit_mass { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [XmlType("virtual_shell_type", Namespace="urn:pribedex")]
    public class Virtual_shell_type {

        [XmlElement("region")]
        public Region_type Region { get; set; }

        [XmlElement("local_pos")]
        public Point_type_3d Local_pos { get; set; }

        [XmlElement("local_x")]
        public Point_type_3d Local_x { get; set; }

        [XmlElement("local_y")]
        public Point_type_3d Local_y { get; set; }

        [XmlElement("membrane_stiffness")]
        public Stiffness_matrix_4_type Membrane_stiffness { get; set; }

        [XmlElement("flexural_stiffness")]
        public Stiffness_matrix_4_type Flexural_stiffness { get; set; }

        [XmlElement("shear_stiffness")]
        public Stiffness_matrix_2_type Shear_stiffness { get; set; }

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change { get; set; }

        [XmlAttribute("action")]
        public Modification_type Action { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("density")]
        public double Density { get; set; }

        [XmlAttribute("t1")]
        public double T1 { get; set; }

        [XmlAttribute("t2")]
        public double T2 { get; set; }

        [XmlAttribute("alfa_1")]
        public double Alfa_1 { get; set; }

        [XmlAttribute("alfa_2")]
        public double Alfa_2 { get; set; }
    }
}
