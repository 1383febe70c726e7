// Schema types that the generated classes of this project name as element or attribute types and
// no file declared. Nothing outside this project uses them and nothing reads their content, so
// each is declared with its XML type name only (an enum with the values it needs to be serializable).
namespace PribeDex.Interop.StruXml.Data {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("borehole_type", Namespace="urn:pribedex")]
    public class Borehole_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("concrete_pl_data", Namespace="urn:pribedex")]
    public class Concrete_pl_data {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("drawing_region_type", Namespace="urn:pribedex")]
    public class Drawing_region_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ldgroup_relation_record_type", Namespace="urn:pribedex")]
    public class Ldgroup_relation_record_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("load_subgroup", Namespace="urn:pribedex")]
    public class Load_subgroup {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("noshear_region_type", Namespace="urn:pribedex")]
    public class Noshear_region_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("optional_material_attribs", Namespace="urn:pribedex")]
    public class Optional_material_attribs {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ptc_type", Namespace="urn:pribedex")]
    public class Ptc_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("shear_control_region_type", Namespace="urn:pribedex")]
    public class Shear_control_region_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("spec_cs_load_case_item", Namespace="urn:pribedex")]
    public class Spec_cs_load_case_item {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("spec_load_case_item", Namespace="urn:pribedex")]
    public class Spec_load_case_item {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("stiffness_with_friction", Namespace="urn:pribedex")]
    public class Stiffness_with_friction {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("surface_rf_line_type", Namespace="urn:pribedex")]
    public class Surface_rf_line_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("surface_rf_rect_type", Namespace="urn:pribedex")]
    public class Surface_rf_rect_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("surface_shear_rf_type", Namespace="urn:pribedex")]
    public class Surface_shear_rf_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("tda_creep1", Namespace="urn:pribedex")]
    public class Tda_creep1 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("tda_creep2", Namespace="urn:pribedex")]
    public class Tda_creep2 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("tda_elasticity", Namespace="urn:pribedex")]
    public class Tda_elasticity {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("tda_shrinkage", Namespace="urn:pribedex")]
    public class Tda_shrinkage {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("untested_localsys_type", Namespace="urn:pribedex")]
    public class Untested_localsys_type {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_splice_solution1", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_splice_solution1 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_splice_solution2", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_splice_solution2 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_splice_solution3", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_splice_solution3 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_splice_solution4", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_splice_solution4 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_splice_solution5", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_splice_solution5 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_splice_solution6", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_splice_solution6 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_splice_solution7", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_splice_solution7 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_beam_solution1", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_beam_solution1 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_beam_solution2", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_beam_solution2 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_beam_solution3", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_beam_solution3 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_beam_solution4", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_beam_solution4 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_beam_solution5", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_beam_solution5 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_column_solution1", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_column_solution1 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_column_solution2", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_column_solution2 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_column_solution3", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_column_solution3 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_column_solution4", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_column_solution4 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_column_solution5a", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_column_solution5a {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_column_solution5b", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_column_solution5b {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_column_solution6", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_column_solution6 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_column_solution7", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_column_solution7 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBeam_to_column_solution8", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBeam_to_column_solution8 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution1k", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution1k {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution1x", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution1x {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution1y", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution1y {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution2k", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution2k {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution2x", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution2x {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution2y", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution2y {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution3k", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution3k {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution3x", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution3x {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution3y", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution3y {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeColumn_base_solution1", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeColumn_base_solution1 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeColumn_base_solution2", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeColumn_base_solution2 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeColumn_splice_solution3", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeColumn_splice_solution3 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeColumn_splice_solution4", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeColumn_splice_solution4 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeColumn_splice_solution5", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeColumn_splice_solution5 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeColumn_splice_solution6", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeColumn_splice_solution6 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution1", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution1 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution2", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution2 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution3", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution3 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution4", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution4 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution5a", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution5a {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution5b", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution5b {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution6a", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution6a {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution6b", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution6b {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution7", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution7 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeKnee_solution8", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeKnee_solution8 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Surface_rf_typeCentricRadial", Namespace="urn:pribedex", AnonymousType=true)]
    public class Surface_rf_typeCentricRadial {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Surface_rf_typeCentricTangential", Namespace="urn:pribedex", AnonymousType=true)]
    public class Surface_rf_typeCentricTangential {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("auto_force_sign_type", Namespace="urn:pribedex")]
    public enum Auto_force_sign_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("positive")]
        Positive,
        
        [System.Xml.Serialization.XmlEnumAttribute("negative")]
        Negative,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("auto_force_type_type", Namespace="urn:pribedex")]
    public enum Auto_force_type_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("force")]
        Force,
        
        [System.Xml.Serialization.XmlEnumAttribute("moment")]
        Moment,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("bar_buckling_type", Namespace="urn:pribedex")]
    public enum Bar_buckling_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("flexural_weak")]
        Flexural_weak,
        
        [System.Xml.Serialization.XmlEnumAttribute("flexural_stiff")]
        Flexural_stiff,
        
        [System.Xml.Serialization.XmlEnumAttribute("pressured_flange")]
        Pressured_flange,
        
        [System.Xml.Serialization.XmlEnumAttribute("lateral_torsional")]
        Lateral_torsional,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("composite_prop_name", Namespace="urn:pribedex")]
    public enum Composite_prop_name {
        
        [System.Xml.Serialization.XmlEnumAttribute("name")]
        Name,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("composite_type", Namespace="urn:pribedex")]
    public enum Composite_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("beam")]
        Beam,
        
        [System.Xml.Serialization.XmlEnumAttribute("column")]
        Column,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("cs_part_type", Namespace="urn:pribedex")]
    public enum Cs_part_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("automatic")]
        Automatic,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("direction_2d_type", Namespace="urn:pribedex")]
    public enum Direction_2d_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("x")]
        X,
        
        [System.Xml.Serialization.XmlEnumAttribute("y")]
        Y,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("direction_type", Namespace="urn:pribedex")]
    public enum Direction_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("x")]
        X,
        
        [System.Xml.Serialization.XmlEnumAttribute("y")]
        Y,
        
        [System.Xml.Serialization.XmlEnumAttribute("z")]
        Z,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("eC_G2_seismic_ground_type", Namespace="urn:pribedex")]
    public enum EC_G2_seismic_ground_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("A")]
        A,
        
        [System.Xml.Serialization.XmlEnumAttribute("B")]
        B,
        
        [System.Xml.Serialization.XmlEnumAttribute("C")]
        C,
        
        [System.Xml.Serialization.XmlEnumAttribute("D")]
        D,
        
        [System.Xml.Serialization.XmlEnumAttribute("E")]
        E,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ec40_tc_type", Namespace="urn:pribedex")]
    public enum Ec40_tc_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item_0,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("load_dir_type", Namespace="urn:pribedex")]
    public enum Load_dir_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("constant")]
        Constant,
        
        [System.Xml.Serialization.XmlEnumAttribute("changing")]
        Changing,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("method_is", Namespace="urn:pribedex")]
    public enum Method_is {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item_1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("sj_datatype_names", Namespace="urn:pribedex")]
    public enum Sj_datatype_names {
        
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item_0,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("viewtype", Namespace="urn:pribedex")]
    public enum Viewtype {
        
        [System.Xml.Serialization.XmlEnumAttribute("plan")]
        Plan,
    }
    
}
