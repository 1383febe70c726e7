namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
	using System.Collections.Generic;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("segmentposition_type", Namespace="urn:pribedex")]
    public class Segmentposition_type {
        
        [System.Xml.Serialization.XmlAttributeAttribute("start")]
        public double Start { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("end")]
        public double End { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Segmentposition_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("guid_list_type", Namespace="urn:pribedex")]
    public class Guid_list_type {
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Guid_list_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("two_guid_list_type", Namespace="urn:pribedex")]
    public class Two_guid_list_type {
        
        [System.Xml.Serialization.XmlAttributeAttribute("first")]
        public string First { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("second")]
        public string Second { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Two_guid_list_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("three_guid_list_type", Namespace="urn:pribedex")]
    public class Three_guid_list_type {
        
        [System.Xml.Serialization.XmlAttributeAttribute("first")]
        public string First { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("second")]
        public string Second { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("third")]
        public string Third { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Three_guid_list_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("rectangle_type", Namespace="urn:pribedex")]
    public class Rectangle_type {
        
        [System.Xml.Serialization.XmlElementAttribute("base_corner")]
        public Point_type_3d Base_corner { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("x_direction")]
        public Point_type_3d X_direction { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("y_direction")]
        public Point_type_3d Y_direction { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("x_size")]
        public double X_size { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("y_size")]
        public double Y_size { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Rectangle_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Location_value))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Point_type_2d))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Point_type_3d))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Topbottom_value))]
    [System.Xml.Serialization.XmlTypeAttribute("point_type_1d", Namespace="urn:pribedex")]
    public class Point_type_1d {
        
        [System.Xml.Serialization.XmlAttributeAttribute("x")]
        public double X { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Point_type_1d() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("empty_type", Namespace="urn:pribedex")]
    public class Empty_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("entity_color", Namespace="urn:pribedex")]
    public class Entity_color {
        
        [System.Xml.Serialization.XmlAttributeAttribute("tone")]
        public string Tone { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("penwidth")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double PenwidthValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool PenwidthValueSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Penwidth { 
            get {
                if ((this.PenwidthValueSpecified == true)) {
                    return this.PenwidthValue;
                }
                else {
                    return new System.Nullable<double>();
                }
            }
            set {
                this.PenwidthValue = value.GetValueOrDefault();
                this.PenwidthValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Entity_color() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("reference_type", Namespace="urn:pribedex")]
    public class Reference_type {
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Reference_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("referencelist_type", Namespace="urn:pribedex")]
    public class Referencelist_type {
        
        [System.Xml.Serialization.XmlElementAttribute("ref")]
        public System.Collections.Generic.List<Reference_type> Ref {
            get {
                return this._ref;
            }
            set {
                this._ref = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Reference_type> _ref;
        
        public Referencelist_type() {
            this._ref = new System.Collections.Generic.List<Reference_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("start_end_type", Namespace="urn:pribedex")]
    public class Start_end_type {
        
        [System.Xml.Serialization.XmlAttributeAttribute("start")]
        public double Start { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("end")]
        public double End { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Start_end_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("ecc_value_type", Namespace="urn:pribedex")]
    public class Ecc_value_type {
        
        [System.Xml.Serialization.XmlAttributeAttribute("x")]
        public double X { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("y")]
        public double Y { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("z")]
        public double Z { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Beampos_type _reference_point;
        
        [System.ComponentModel.DefaultValueAttribute(Beampos_type.Center_of_gravity)]
        [System.Xml.Serialization.XmlAttributeAttribute("reference_point")]
        public Beampos_type Reference_point {
            get {
                return this._reference_point;
            }
            set {
                this._reference_point = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Rec_pos_type _rectangle_position = Rec_pos_type.Center_center;
        
        [System.ComponentModel.DefaultValueAttribute(Rec_pos_type.Center_center)]
        [System.Xml.Serialization.XmlAttributeAttribute("rectangle_position")]
        public Rec_pos_type Rectangle_position {
            get {
                return this._rectangle_position;
            }
            set {
                this._rectangle_position = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Ecc_value_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("eccentricity_type", Namespace="urn:pribedex")]
    public class Eccentricity_type {
        
        [System.Xml.Serialization.XmlElementAttribute("analytical")]
        public System.Collections.Generic.List<Ecc_value_type> Analytical {
            get {
                return this._analytical;
            }
            set {
                this._analytical = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Ecc_value_type> _analytical;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Ecc_value_type> _physical;
        
        public Eccentricity_type() {
            this._analytical = new System.Collections.Generic.List<Ecc_value_type>();
            this._physical = new System.Collections.Generic.List<Ecc_value_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("physical")]
        public System.Collections.Generic.List<Ecc_value_type> Physical {
            get {
                return this._physical;
            }
            set {
                this._physical = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("use_default_physical_alignment")]
        public bool Use_default_physical_alignment { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
     
        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("truss_eccentricity_type", Namespace="urn:pribedex")]
    public class Truss_eccentricity_type {
        
        [System.Xml.Serialization.XmlElementAttribute("physical")]
        public System.Collections.Generic.List<Ecc_value_type> Physical {
            get {
                return this._physical;
            }
            set {
                this._physical = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Ecc_value_type> _physical;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Truss_eccentricity_type() {
            this._physical = new System.Collections.Generic.List<Ecc_value_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("use_default_physical_alignment")]
        public bool Use_default_physical_alignment { get; set; }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("connectivity_type", Namespace="urn:pribedex")]
    public class Connectivity_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _v_x = true;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _v_x_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _r_x;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _r_x_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _r_y;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _r_y_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _r_z;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _r_z_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _m_x;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _m_x_release;      
      
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _m_y;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _m_y_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _m_z;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _m_z_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _predefined_connectivity = "00000000-0000-0000-0000-000000000000";

        [System.ComponentModel.DefaultValueAttribute("00000000-0000-0000-0000-000000000000")]
        [System.Xml.Serialization.XmlAttributeAttribute("predefined_connectivity")]
        public string Predefined_connectivity {
            get {
                return this._predefined_connectivity;
            }
            set {
                this._predefined_connectivity = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_x")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool M_x {
            get {
                return this._m_x;
            }
            set {
                this._m_x = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_x_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double M_x_release {
            get {
                return this._m_x_release;
            }
            set {
                this._m_x_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_y")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool M_y {
            get {
                return this._m_y;
            }
            set {
                this._m_y = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_y_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double M_y_release {
            get {
                return this._m_y_release;
            }
            set {
                this._m_y_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_z")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool M_z {
            get {
                return this._m_z;
            }
            set {
                this._m_z = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_z_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double M_z_release {
            get {
                return this._m_z_release;
            }
            set {
                this._m_z_release = value;
            }
        }
                
        [System.Xml.Serialization.XmlAttributeAttribute("r_x")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool R_x {
            get {
                return this._r_x;
            }
            set {
                this._r_x = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_x_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double R_x_release {
            get {
                return this._r_x_release;
            }
            set {
                this._r_x_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_y")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool R_y {
            get {
                return this._r_y;
            }
            set {
                this._r_y = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("r_y_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double R_y_release {
            get {
                return this._r_y_release;
            }
            set {
                this._r_y_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_z")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool R_z {
            get {
                return this._r_z;
            }
            set {
                this._r_z = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_z_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double R_z_release {
            get {
                return this._r_z_release;
            }
            set {
                this._r_z_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("v_x")]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool V_x {
            get {
                return this._v_x;
            }
            set {
                this._v_x = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("v_x_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double V_x_release {
            get {
                return this._v_x_release;
            }
            set {
                this._v_x_release = value;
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
       
        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }
        
        public Connectivity_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("simple_connectivity_type", Namespace="urn:pribedex")]
    public class Simple_connectivity_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _m_x;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _m_x_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _m_y;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _m_y_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _m_z;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _m_z_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _r_x;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _r_x_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _r_y;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _r_y_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _r_z;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _r_z_release;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _v_x_release;
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_x")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool M_x {
            get {
                return this._m_x;
            }
            set {
                this._m_x = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_x_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double M_x_release {
            get {
                return this._m_x_release;
            }
            set {
                this._m_x_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_y")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool M_y {
            get {
                return this._m_y;
            }
            set {
                this._m_y = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_y_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double M_y_release {
            get {
                return this._m_y_release;
            }
            set {
                this._m_y_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_z")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool M_z {
            get {
                return this._m_z;
            }
            set {
                this._m_z = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("m_z_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double M_z_release {
            get {
                return this._m_z_release;
            }
            set {
                this._m_z_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_x")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool R_x {
            get {
                return this._r_x;
            }
            set {
                this._r_x = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_x_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double R_x_release {
            get {
                return this._r_x_release;
            }
            set {
                this._r_x_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_y")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool R_y {
            get {
                return this._r_y;
            }
            set {
                this._r_y = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_y_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double R_y_release {
            get {
                return this._r_y_release;
            }
            set {
                this._r_y_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_z")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool R_z {
            get {
                return this._r_z;
            }
            set {
                this._r_z = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r_z_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double R_z_release {
            get {
                return this._r_z_release;
            }
            set {
                this._r_z_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _v_x = true;
        
        [System.Xml.Serialization.XmlAttributeAttribute("v_x")]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool V_x {
            get {
                return this._v_x;
            }
            set {
                this._v_x = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("v_x_release")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double V_x_release {
            get {
                return this._v_x_release;
            }
            set {
                this._v_x_release = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                return AnyAttribute != null && AnyAttribute.Count != 0;
            }
        }

        public Simple_connectivity_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
}
