namespace PribeDex.Interop.StruXml.Data
{        

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("motion_type", Namespace="urn:pribedex")]
    public enum Motion_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("motion")]
        Motion,
        
        [System.Xml.Serialization.XmlEnumAttribute("rotation")]
        Rotation,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("mrm_type", Namespace="urn:pribedex")]
    public enum Mrm_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("EN1992-1-1 5.3.2.2(3)")]
        EN1992_1_1_5Period3Period2Period2LeftParenthesis3RightParenthesis,
        
        [System.Xml.Serialization.XmlEnumAttribute("EN1992-1-1 5.3.2.2(4)")]
        EN1992_1_1_5Period3Period2Period2LeftParenthesis4RightParenthesis,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("paneltype", Namespace="urn:pribedex")]
    public enum Paneltype {
        
        [System.Xml.Serialization.XmlEnumAttribute("concrete")]
        Concrete,
        
        [System.Xml.Serialization.XmlEnumAttribute("timber")]
        Timber,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("pe_phase_type", Namespace="urn:pribedex")]
    public enum Pe_phase_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("sin")]
        Sin,
        
        [System.Xml.Serialization.XmlEnumAttribute("cos")]
        Cos,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("piletype_type", Namespace="urn:pribedex")]
    public enum Piletype_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("driven_displacement")]
        Driven_displacement,
        
        [System.Xml.Serialization.XmlEnumAttribute("driven_jetted")]
        Driven_jetted,
        
        [System.Xml.Serialization.XmlEnumAttribute("bored")]
        Bored,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("pointstyle_type", Namespace="urn:pribedex")]
    public enum Pointstyle_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("cross")]
        Cross,
        
        [System.Xml.Serialization.XmlEnumAttribute("plus_sign")]
        Plus_sign,
        
        [System.Xml.Serialization.XmlEnumAttribute("diamond")]
        Diamond,
        
        [System.Xml.Serialization.XmlEnumAttribute("square")]
        Square,
        
        [System.Xml.Serialization.XmlEnumAttribute("dot")]
        Dot,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("priority_type", Namespace="urn:pribedex")]
    public enum Priority_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("primary")]
        Primary,
        
        [System.Xml.Serialization.XmlEnumAttribute("secondary")]
        Secondary,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("psh_diameter_value", Namespace="urn:pribedex")]
    public enum Psh_diameter_value {
        
        [System.Xml.Serialization.XmlEnumAttribute("0.025")]
        Item0Period025,
        
        [System.Xml.Serialization.XmlEnumAttribute("0.032")]
        Item0Period032,
        
        [System.Xml.Serialization.XmlEnumAttribute("0.040")]
        Item0Period040,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("ptc_jacking_side", Namespace="urn:pribedex")]
    public enum Ptc_jacking_side {
        
        [System.Xml.Serialization.XmlEnumAttribute("start")]
        Start,
        
        [System.Xml.Serialization.XmlEnumAttribute("end")]
        End,
        
        [System.Xml.Serialization.XmlEnumAttribute("start_then_end")]
        Start_then_end,
        
        [System.Xml.Serialization.XmlEnumAttribute("end_then_start")]
        End_then_start,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("quadrant", Namespace="urn:pribedex")]
    public enum Quadrant {
        
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        [System.Xml.Serialization.XmlEnumAttribute("90")]
        Item90,
        
        [System.Xml.Serialization.XmlEnumAttribute("180")]
        Item180,
        
        [System.Xml.Serialization.XmlEnumAttribute("270")]
        Item270,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("rcsm_type", Namespace="urn:pribedex")]
    public enum Rcsm_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("Vecchio 1")]
        Vecchio_1,
        
        [System.Xml.Serialization.XmlEnumAttribute("Vecchio 2")]
        Vecchio_2,
        
        Cervera,
        
        [System.Xml.Serialization.XmlEnumAttribute("Model Code 2010")]
        Model_Code_2010,
        
        [System.Xml.Serialization.XmlEnumAttribute("EN 1992-1-1:2023")]
        EN_1992_1_1Colon2023,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("rec_pos_type", Namespace="urn:pribedex")]
    public enum Rec_pos_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("top_left")]
        Top_left,
        
        [System.Xml.Serialization.XmlEnumAttribute("top_center")]
        Top_center,
        
        [System.Xml.Serialization.XmlEnumAttribute("top_right")]
        Top_right,
        
        [System.Xml.Serialization.XmlEnumAttribute("center_left")]
        Center_left,
        
        [System.Xml.Serialization.XmlEnumAttribute("center_center")]
        Center_center,
        
        [System.Xml.Serialization.XmlEnumAttribute("center_right")]
        Center_right,
        
        [System.Xml.Serialization.XmlEnumAttribute("bottom_left")]
        Bottom_left,
        
        [System.Xml.Serialization.XmlEnumAttribute("bottom_center")]
        Bottom_center,
        
        [System.Xml.Serialization.XmlEnumAttribute("bottom_right")]
        Bottom_right,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("roof_type", Namespace="urn:pribedex")]
    public enum Roof_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("flat")]
        Flat,
        
        [System.Xml.Serialization.XmlEnumAttribute("lean-to")]
        Leanto,
        
        [System.Xml.Serialization.XmlEnumAttribute("ridge")]
        Ridge,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("script_type", Namespace="urn:pribedex")]
    public enum Script_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("default")]
        Default,
        
        Arabic,
        
        Baltic,
        
        CE,
        
        Cyrillik,
        
        Greek,
        
        Hebrew,
        
        [System.Xml.Serialization.XmlEnumAttribute("OEM/DOS")]
        OEMSlashDOS,
        
        [System.Xml.Serialization.XmlEnumAttribute("symbol")]
        Symbol,
        
        Thai,
        
        Turkish,
        
        Vietnamese,
        
        Western,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("sectiontype", Namespace="urn:pribedex")]
    public enum Sectiontype {
        
        [System.Xml.Serialization.XmlEnumAttribute("custom")]
        Custom,
        
        I,
        
        U,
        
        [System.Xml.Serialization.XmlEnumAttribute("rect")]
        Rect,
        
        [System.Xml.Serialization.XmlEnumAttribute("circle")]
        Circle,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("seismic_ground_type", Namespace="urn:pribedex")]
    public enum Seismic_ground_type {
        
        A,
        
        B,
        
        C,
        
        D,
        
        E,
        
        [System.Xml.Serialization.XmlEnumAttribute("S1/S2_6-20m")]
        S1S2_620m,
        
        [System.Xml.Serialization.XmlEnumAttribute("S1/S2_20-35mA")]
        S1S2_2035mA,
        
        [System.Xml.Serialization.XmlEnumAttribute("S1/S2_35-60mA")]
        S1S2_3560mA,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("seismic_structure_type", Namespace="urn:pribedex")]
    public enum Seismic_structure_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("building")]
        Building,
        
        [System.Xml.Serialization.XmlEnumAttribute("bridge")]
        Bridge,
        
        [System.Xml.Serialization.XmlEnumAttribute("others")]
        Others,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("sf_rc_face", Namespace="urn:pribedex")]
    public enum Sf_rc_face {
        
        [System.Xml.Serialization.XmlEnumAttribute("top")]
        Top,
        
        [System.Xml.Serialization.XmlEnumAttribute("bottom")]
        Bottom,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("shell_force_type", Namespace="urn:pribedex")]
    public enum Shell_force_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("integration")]
        Integration,
        
        [System.Xml.Serialization.XmlEnumAttribute("smoothed")]
        Smoothed,
        
        [System.Xml.Serialization.XmlEnumAttribute("max")]
        Max,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("shell_model_type", Namespace="urn:pribedex")]
    public enum Shell_model_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("none")]
        None,
        
        [System.Xml.Serialization.XmlEnumAttribute("simple")]
        Simple,
        
        [System.Xml.Serialization.XmlEnumAttribute("complex")]
        Complex,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("sj_component_values", Namespace="urn:pribedex")]
    public enum Sj_component_values {
        
        [System.Xml.Serialization.XmlEnumAttribute("buckling")]
        Buckling,
        
        [System.Xml.Serialization.XmlEnumAttribute("endplate")]
        Endplate,
        
        [System.Xml.Serialization.XmlEnumAttribute("haunch_top")]
        Haunch_top,
        
        [System.Xml.Serialization.XmlEnumAttribute("haunch_bottom")]
        Haunch_bottom,
        
        [System.Xml.Serialization.XmlEnumAttribute("stiffener_top")]
        Stiffener_top,
        
        [System.Xml.Serialization.XmlEnumAttribute("stiffener_bottom")]
        Stiffener_bottom,
        
        [System.Xml.Serialization.XmlEnumAttribute("stiffener_diagonal")]
        Stiffener_diagonal,
        
        [System.Xml.Serialization.XmlEnumAttribute("stiffener_general")]
        Stiffener_general,
        
        [System.Xml.Serialization.XmlEnumAttribute("stiffener_triangular")]
        Stiffener_triangular,
        
        [System.Xml.Serialization.XmlEnumAttribute("fin_plate")]
        Fin_plate,
        
        [System.Xml.Serialization.XmlEnumAttribute("splice_web")]
        Splice_web,
        
        [System.Xml.Serialization.XmlEnumAttribute("splice_flange_bottom")]
        Splice_flange_bottom,
        
        [System.Xml.Serialization.XmlEnumAttribute("splice_flange_top")]
        Splice_flange_top,
        
        [System.Xml.Serialization.XmlEnumAttribute("cover_plate")]
        Cover_plate,
        
        [System.Xml.Serialization.XmlEnumAttribute("heel")]
        Heel,
        
        [System.Xml.Serialization.XmlEnumAttribute("gusset_plate")]
        Gusset_plate,
        
        [System.Xml.Serialization.XmlEnumAttribute("champfer_plate")]
        Champfer_plate,
        
        [System.Xml.Serialization.XmlEnumAttribute("backing_plate")]
        Backing_plate,
        
        [System.Xml.Serialization.XmlEnumAttribute("support_plate")]
        Support_plate,
        
        [System.Xml.Serialization.XmlEnumAttribute("concrete")]
        Concrete,
        
        [System.Xml.Serialization.XmlEnumAttribute("notch")]
        Notch,
        
        [System.Xml.Serialization.XmlEnumAttribute("gap")]
        Gap,
        
        [System.Xml.Serialization.XmlEnumAttribute("eccentricity")]
        Eccentricity,
        
        [System.Xml.Serialization.XmlEnumAttribute("cut")]
        Cut,
        
        [System.Xml.Serialization.XmlEnumAttribute("bolts")]
        Bolts,
        
        [System.Xml.Serialization.XmlEnumAttribute("welds")]
        Welds,
        
        [System.Xml.Serialization.XmlEnumAttribute("geometry")]
        Geometry,
        
        [System.Xml.Serialization.XmlEnumAttribute("endplate_bolts")]
        Endplate_bolts,
        
        [System.Xml.Serialization.XmlEnumAttribute("endplate_welds")]
        Endplate_welds,
        
        [System.Xml.Serialization.XmlEnumAttribute("endplate_welds_at_beam")]
        Endplate_welds_at_beam,
        
        [System.Xml.Serialization.XmlEnumAttribute("endplate_welds_at_column")]
        Endplate_welds_at_column,

        [System.Xml.Serialization.XmlEnumAttribute("splice_web_bolts")]
        Splice_web_bolts,
        
        [System.Xml.Serialization.XmlEnumAttribute("flange_bolts")]
        Flange_bolts,
        
        [System.Xml.Serialization.XmlEnumAttribute("splice_web_weld")]
        Splice_web_weld,
        
        [System.Xml.Serialization.XmlEnumAttribute("flange_splice_weld")]
        Flange_splice_weld,

        [System.Xml.Serialization.XmlEnumAttribute("fin_bolts")]
        Fin_bolts,
        
        [System.Xml.Serialization.XmlEnumAttribute("fin_welds")]
        Fin_welds,

        [System.Xml.Serialization.XmlEnumAttribute("heel_welds")]
        Heel_welds,

        [System.Xml.Serialization.XmlEnumAttribute("cover_welds")]
        Cover_welds,

        [System.Xml.Serialization.XmlEnumAttribute("support_plate_welds")]
        Support_plate_welds,

        [System.Xml.Serialization.XmlEnumAttribute("stiffener_welds")]
        Stiffener_welds,

        [System.Xml.Serialization.XmlEnumAttribute("calculation")]
        Calculation,       

        [System.Xml.Serialization.XmlEnumAttribute("anchor_geometry")]
        Anchor_geometry,

        [System.Xml.Serialization.XmlEnumAttribute("anchor_calculations")]
        Anchor_calculations,

        [System.Xml.Serialization.XmlEnumAttribute("calculation_parameters")]
        Calculation_parameters,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("sj_connected_bar_type", Namespace="urn:pribedex")]
    public enum Sj_connected_bar_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("columns_end")]
        Columns_end,
        
        [System.Xml.Serialization.XmlEnumAttribute("column")]
        Column,
        
        [System.Xml.Serialization.XmlEnumAttribute("top_column")]
        Top_column,
        
        [System.Xml.Serialization.XmlEnumAttribute("bottom_column")]
        Bottom_column,
        
        [System.Xml.Serialization.XmlEnumAttribute("beam")]
        Beam,
        
        [System.Xml.Serialization.XmlEnumAttribute("beam_1")]
        Beam_1,
        
        [System.Xml.Serialization.XmlEnumAttribute("beam_2")]
        Beam_2,
        
        [System.Xml.Serialization.XmlEnumAttribute("brace_1")]
        Brace_1,
        
        [System.Xml.Serialization.XmlEnumAttribute("brace_2")]
        Brace_2,
        
        [System.Xml.Serialization.XmlEnumAttribute("chord")]
        Chord,
        
        [System.Xml.Serialization.XmlEnumAttribute("joint")]
        Joint,
        
        [System.Xml.Serialization.XmlEnumAttribute("foundation")]
        Foundation,
        
        [System.Xml.Serialization.XmlEnumAttribute("anchor-concrete_interaction")]
        Anchorconcrete_interaction,
    }
}
