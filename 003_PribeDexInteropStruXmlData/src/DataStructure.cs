#pragma warning disable 1591

namespace PribeDex.Interop.StruXml.Data {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("refplane_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Refplane_type {
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Refplane_type() {
            this.Region = new Region_type();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }

        /// <remarks/>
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
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("A")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }

        private string _hash_order_id = "-1";

        private string _name = "A";
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("labsecgeom_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Labsecgeom_type {
        
        private System.Collections.Generic.List<Point_type_3d> _polyline;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Labsecgeom_type() {
            this._polyline = new System.Collections.Generic.List<Point_type_3d>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("line_segment")]
        public Labsecgeom_typeLine_segment Line_segment {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("polyline")]
        [System.Xml.Serialization.XmlArrayItemAttribute("point", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Point_type_3d> Polyline {
            get {
                return this._polyline;
            }
            set {
                this._polyline = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PolylineSpecified {
            get {
                return (Polyline != null && Polyline.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }

        /// <remarks/>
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
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("A")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }

        private string _hash_order_id = "-1";

        private string _name = "A";
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Labsecgeom_typeLine_segment", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Labsecgeom_typeLine_segment {
        
        private bool _reverse_direction;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Labsecgeom_typeLine_segment() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("start_point")]
        public Point_type_3d Start_point {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base_point")]
        public Point_type_3d Base_point {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("end_point")]
        public Point_type_3d End_point {
            get;
            set;
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("reverse_direction")]
        public bool Reverse_direction {
            get {
                return this._reverse_direction;
            }
            set {
                this._reverse_direction = value;
            }
        }
        
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Labsecgeom_typePolyline", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Labsecgeom_typePolyline {
        
        private System.Collections.Generic.List<Point_type_3d> _point;

        public Labsecgeom_typePolyline() {
            this._point = new System.Collections.Generic.List<Point_type_3d>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("point")]
        public System.Collections.Generic.List<Point_type_3d> Point {
            get {
                return this._point;
            }
            set {
                this._point = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("respoint_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Respoint_type {
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Respoint_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("font")]
        public Font_type Font {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }

        /// <remarks/>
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
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("PT")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("base_entity")]
        public string Base_entity {
            get;
            set;
        }
        
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }

        private string _hash_order_id = "-1";

        private string _name = "PT";
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("rl_base_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Rl_base_type {
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get;
            set;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("resline_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Resline_type {
        
        private System.Collections.Generic.List<Rl_base_type> _base_entity;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Resline_type() {
            this._base_entity = new System.Collections.Generic.List<Rl_base_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("start")]
        public Point_type_3d Start {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("end")]
        public Point_type_3d End {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("y_axis")]
        public Point_type_3d Y_axis {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base_entity")]
        public System.Collections.Generic.List<Rl_base_type> Base_entity {
            get {
                return this._base_entity;
            }
            set {
                this._base_entity = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Base_entitySpecified {
            get {
                return (Base_entity != null && Base_entity.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }

        /// <remarks/>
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
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("VB")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }

        private string _hash_order_id = "-1";

        private string _name = "VB";
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("dim_x_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Dim_x_type {
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Dim_x_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("x")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double XValue {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool XValueSpecified {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? X {
            get {
                if ((this.XValueSpecified == false)) {
                    return new System.Nullable<double>();
                }
                return this.XValue;
            }
            set {
                this.XValue = value.GetValueOrDefault();
                this.XValueSpecified = value.HasValue;
            }
        }
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("dim_y_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Dim_y_type {
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Dim_y_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("y")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double YValue {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool YValueSpecified {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Y {
            get {
                if ((this.YValueSpecified == false)) {
                    return new System.Nullable<double>();
                }
                return this.YValue;
            }
            set {
                this.YValue = value.GetValueOrDefault();
                this.YValueSpecified = value.HasValue;
            }
        }
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("axis_label_props", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Axis_label_props {
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Axis_label_props() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("font")]
        public Font_type Font {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("penwidth")]
        public double Penwidth {
            get;
            set;
        }
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("axis_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Axis_type {
        
        private bool _has_prefix;
        private Priority_type _priority;
        private Axis_position _label_position;
        private double _distance_from_end_point;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Axis_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("start_point")]
        public Point_type_2d Start_point {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("end_point")]
        public Point_type_2d End_point {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("label_props")]
        public Axis_label_props Label_props {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }

        /// <remarks/>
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
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        [System.Xml.Serialization.XmlAttributeAttribute("prefix")]
        public string Prefix {
            get {
                return this._prefix;
            }
            set {
                this._prefix = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("has_prefix")]
        public bool Has_prefix {
            get {
                return this._has_prefix;
            }
            set {
                this._has_prefix = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public int Id {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("id_is_letter")]
        public bool Id_is_letter {
            get;
            set;
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(Priority_type.Primary)]
        [System.Xml.Serialization.XmlAttributeAttribute("priority")]
        public Priority_type Priority {
            get {
                return this._priority;
            }
            set {
                this._priority = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("use_for_views")]
        public bool Use_for_views {
            get {
                return this._use_for_views;
            }
            set {
                this._use_for_views = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(Axis_position.Start)]
        [System.Xml.Serialization.XmlAttributeAttribute("label_position")]
        public Axis_position Label_position {
            get {
                return this._label_position;
            }
            set {
                this._label_position = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0D)]
        [System.Xml.Serialization.XmlAttributeAttribute("distance_from_end_point")]
        public double Distance_from_end_point {
            get {
                return this._distance_from_end_point;
            }
            set {
                this._distance_from_end_point = value;
            }
        }
        
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }

        private string _hash_order_id = "-1";
        
        private string _prefix = "";
        
        private bool _use_for_views = true;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ts_vertex_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ts_vertex_type {
        
        private System.Collections.Generic.List<Point_type_3d> _vertex;

        public Ts_vertex_type() {
            this._vertex = new System.Collections.Generic.List<Point_type_3d>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vertex")]
        public System.Collections.Generic.List<Point_type_3d> Vertex {
            get {
                return this._vertex;
            }
            set {
                this._vertex = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ts_indexed_vertex_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ts_indexed_vertex_type {
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Ts_indexed_vertex_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("index")]
        public ushort Index {
            get;
            set;
        }
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ts_visible_edge_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ts_visible_edge_type {
        
        private System.Collections.Generic.List<Ts_indexed_vertex_type> _vertex;
        
        private Visiblelinetype _linetype;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Ts_visible_edge_type() {
            this._vertex = new System.Collections.Generic.List<Ts_indexed_vertex_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vertex")]
        public System.Collections.Generic.List<Ts_indexed_vertex_type> Vertex {
            get {
                return this._vertex;
            }
            set {
                this._vertex = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(Visiblelinetype.Line)]
        [System.Xml.Serialization.XmlAttributeAttribute("linetype")]
        public Visiblelinetype Linetype {
            get {
                return this._linetype;
            }
            set {
                this._linetype = value;
            }
        }
        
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
                return (AnyAttribute != null && AnyAttribute.Count != 0);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ts_contourline_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ts_contourline_type {
        
        private System.Collections.Generic.List<Ts_indexed_vertex_type> _vertex;

        public Ts_contourline_type() {
            this._vertex = new System.Collections.Generic.List<Ts_indexed_vertex_type>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vertex")]
        public System.Collections.Generic.List<Ts_indexed_vertex_type> Vertex {
            get {
                return this._vertex;
            }
            set {
                this._vertex = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ts_contour_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ts_contour_type {
        
        private System.Collections.Generic.List<Ts_contourline_type> _contour;

        public Ts_contour_type() {
            this._contour = new System.Collections.Generic.List<Ts_contourline_type>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("contour")]
        public System.Collections.Generic.List<Ts_contourline_type> Contour {
            get {
                return this._contour;
            }
            set {
                this._contour = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ts_surface_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ts_surface_type {
        
        private System.Collections.Generic.List<Ts_contour_type> _flat_face;

        public Ts_surface_type() {
            this._flat_face = new System.Collections.Generic.List<Ts_contour_type>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("flat_face")]
        public System.Collections.Generic.List<Ts_contour_type> Flat_face {
            get {
                return this._flat_face;
            }
            set {
                this._flat_face = value;
            }
        }
    }
}

#pragma warning restore 1591
