// The schema enums that the generated classes of this project use and no file declared: written
// from their callers (the default values of the generated classes, 002 Fluent.StruXML and the
// StruXML converters of the program), each value once, with its XML spelling.
namespace PribeDex.Interop.StruXml.Data {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("angleunit_type", Namespace="urn:pribedex")]
    public enum Angleunit_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("rad")]
        Rad,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("arrowtype_type", Namespace="urn:pribedex")]
    public enum Arrowtype_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("tick")]
        Tick,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("axis_position", Namespace="urn:pribedex")]
    public enum Axis_position {
        
        [System.Xml.Serialization.XmlEnumAttribute("start")]
        Start,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("beampos_type", Namespace="urn:pribedex")]
    public enum Beampos_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("center_of_gravity")]
        Center_of_gravity,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("beamtype", Namespace="urn:pribedex")]
    public enum Beamtype {
        
        [System.Xml.Serialization.XmlEnumAttribute("beam")]
        Beam,
        
        [System.Xml.Serialization.XmlEnumAttribute("column")]
        Column,
        
        [System.Xml.Serialization.XmlEnumAttribute("truss")]
        Truss,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("detach_type", Namespace="urn:pribedex")]
    public enum Detach_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Empty,
        
        [System.Xml.Serialization.XmlEnumAttribute("x_tens")]
        X_tens,
        
        [System.Xml.Serialization.XmlEnumAttribute("x_comp")]
        X_comp,
        
        [System.Xml.Serialization.XmlEnumAttribute("y_tens")]
        Y_tens,
        
        [System.Xml.Serialization.XmlEnumAttribute("y_comp")]
        Y_comp,
        
        [System.Xml.Serialization.XmlEnumAttribute("z_tens")]
        Z_tens,
        
        [System.Xml.Serialization.XmlEnumAttribute("z_comp")]
        Z_comp,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("edgetype", Namespace="urn:pribedex")]
    public enum Edgetype {
        
        [System.Xml.Serialization.XmlEnumAttribute("line")]
        LINE,
        
        [System.Xml.Serialization.XmlEnumAttribute("arc")]
        ARC,
        
        [System.Xml.Serialization.XmlEnumAttribute("circle")]
        CIRCLE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("eptso_type", Namespace="urn:pribedex")]
    public enum Eptso_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("parabolic")]
        Parabolic,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("eurocodetype", Namespace="urn:pribedex")]
    public enum Eurocodetype {
        
        [System.Xml.Serialization.XmlEnumAttribute("DK")]
        DK,
        
        [System.Xml.Serialization.XmlEnumAttribute("NO")]
        NO,
        
        [System.Xml.Serialization.XmlEnumAttribute("SE")]
        SE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("fd_mat_type", Namespace="urn:pribedex")]
    public enum Fd_mat_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item_1,
        
        [System.Xml.Serialization.XmlEnumAttribute("steel")]
        STEEL,
        
        [System.Xml.Serialization.XmlEnumAttribute("carbon")]
        CARBON,
        
        [System.Xml.Serialization.XmlEnumAttribute("glass")]
        GLASS,
        
        [System.Xml.Serialization.XmlEnumAttribute("kglass")]
        KGLASS,
        
        [System.Xml.Serialization.XmlEnumAttribute("boron")]
        BORON,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("fillmode_type", Namespace="urn:pribedex")]
    public enum Fillmode_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("auto_fill")]
        Auto_fill,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("force_load_type", Namespace="urn:pribedex")]
    public enum Force_load_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("force")]
        Force,
        
        [System.Xml.Serialization.XmlEnumAttribute("moment")]
        Moment,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("foundationsystems_type", Namespace="urn:pribedex")]
    public enum Foundationsystems_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("simple")]
        Simple,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("halign_type", Namespace="urn:pribedex")]
    public enum Halign_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("centered")]
        Centered,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("hor_align", Namespace="urn:pribedex")]
    public enum Hor_align {
        
        [System.Xml.Serialization.XmlEnumAttribute("left")]
        Left,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ldcomblimitstate", Namespace="urn:pribedex")]
    public enum Ldcomblimitstate {
        
        [System.Xml.Serialization.XmlEnumAttribute("uls")]
        Uls,
        
        [System.Xml.Serialization.XmlEnumAttribute("sls")]
        Sls,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ldcombmethod", Namespace="urn:pribedex")]
    public enum Ldcombmethod {
        
        [System.Xml.Serialization.XmlEnumAttribute("EN 1990 6.4.3(6.10)")]
        EN_1990_6Period4Period3LeftParenthesis6Period10RightParenthesis,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ldgroup_relation", Namespace="urn:pribedex")]
    public enum Ldgroup_relation {
        
        [System.Xml.Serialization.XmlEnumAttribute("alternative")]
        Alternative,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ldgroup_tmpeffect", Namespace="urn:pribedex")]
    public enum Ldgroup_tmpeffect {
        
        [System.Xml.Serialization.XmlEnumAttribute("general")]
        General,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("lengthunit_type", Namespace="urn:pribedex")]
    public enum Lengthunit_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("m")]
        M,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("loadcasedurationtype", Namespace="urn:pribedex")]
    public enum Loadcasedurationtype {
        
        [System.Xml.Serialization.XmlEnumAttribute("permanent")]
        Permanent,
        
        [System.Xml.Serialization.XmlEnumAttribute("long-term")]
        Longterm,
        
        [System.Xml.Serialization.XmlEnumAttribute("medium-term")]
        Mediumterm,
        
        [System.Xml.Serialization.XmlEnumAttribute("short-term")]
        Shortterm,
        
        [System.Xml.Serialization.XmlEnumAttribute("instantaneous")]
        Instantaneous,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("loadcasetype_type", Namespace="urn:pribedex")]
    public enum Loadcasetype_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("static")]
        static_,
        
        [System.Xml.Serialization.XmlEnumAttribute("dead_load")]
        deadLoad,
        
        [System.Xml.Serialization.XmlEnumAttribute("shrinkage")]
        shrinkage,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_max")]
        seisMax,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_sxp")]
        seisSxp,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_sxm")]
        seisSxm,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_syp")]
        seisSyp,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_sym")]
        seisSym,
        
        [System.Xml.Serialization.XmlEnumAttribute("soil_dead_load")]
        soilDeadLoad,
        
        [System.Xml.Serialization.XmlEnumAttribute("prestressing")]
        prestressing,
        
        [System.Xml.Serialization.XmlEnumAttribute("fire")]
        fire,
        
        [System.Xml.Serialization.XmlEnumAttribute("deviation")]
        deviation,
        
        [System.Xml.Serialization.XmlEnumAttribute("notional")]
        notional,
        
        [System.Xml.Serialization.XmlEnumAttribute("pile")]
        pile,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("loadcombtype", Namespace="urn:pribedex")]
    public enum Loadcombtype {
        
        [System.Xml.Serialization.XmlEnumAttribute("ultimate_ordinary")]
        ULS_STR,
        
        [System.Xml.Serialization.XmlEnumAttribute("ultimate_accidental")]
        ULS_ACC,
        
        [System.Xml.Serialization.XmlEnumAttribute("ultimate_extreme_accidental")]
        ULS_EA,
        
        [System.Xml.Serialization.XmlEnumAttribute("ultimate_seismic")]
        ULS_EQ,
        
        [System.Xml.Serialization.XmlEnumAttribute("ultimate_fire")]
        ULS_FIRE,
        
        [System.Xml.Serialization.XmlEnumAttribute("serviceability_characteristic")]
        SLS_RARE,
        
        [System.Xml.Serialization.XmlEnumAttribute("serviceability_quasi_permanent")]
        SLS_PERMA,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("slabfoundationsystems_type", Namespace="urn:pribedex")]
    public enum Slabfoundationsystems_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("surface_support_group")]
        Surface_support_group,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("slabtype", Namespace="urn:pribedex")]
    public enum Slabtype {
        
        [System.Xml.Serialization.XmlEnumAttribute("plate")]
        PLATE,
        
        [System.Xml.Serialization.XmlEnumAttribute("wall")]
        WALL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("srf_treatment_type", Namespace="urn:pribedex")]
    public enum Srf_treatment_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("manual")]
        Manual,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("standardtype", Namespace="urn:pribedex")]
    public enum Standardtype {
        
        [System.Xml.Serialization.XmlEnumAttribute("EN")]
        EN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("steelmadetype", Namespace="urn:pribedex")]
    public enum Steelmadetype {
        
        [System.Xml.Serialization.XmlEnumAttribute("rolled")]
        Rolled,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("strength_type", Namespace="urn:pribedex")]
    public enum Strength_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("brick_only")]
        Brick_only,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("studrail_patterns", Namespace="urn:pribedex")]
    public enum Studrail_patterns {
        
        [System.Xml.Serialization.XmlEnumAttribute("semi-orthogonal")]
        Semiorthogonal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("valign_type", Namespace="urn:pribedex")]
    public enum Valign_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("above")]
        Above,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ver_align", Namespace="urn:pribedex")]
    public enum Ver_align {
        
        [System.Xml.Serialization.XmlEnumAttribute("top")]
        Top,
        
        [System.Xml.Serialization.XmlEnumAttribute("center")]
        Center,
        
        [System.Xml.Serialization.XmlEnumAttribute("bottom")]
        Bottom,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("visiblelinetype", Namespace="urn:pribedex")]
    public enum Visiblelinetype {
        
        [System.Xml.Serialization.XmlEnumAttribute("line")]
        Line,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("wire_profile_type", Namespace="urn:pribedex")]
    public enum Wire_profile_type {
        
        [System.Xml.Serialization.XmlEnumAttribute("ribbed")]
        Ribbed,
    }
    
}
