namespace PribeDex.Interop.StruXml.Data
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("arrow_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Arrow_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Arrowtype_type typeField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double sizeField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double penwidthField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Arrow_type() {
            this.typeField = Arrowtype_type.Tick;
            this.sizeField = 0.005;
            this.penwidthField = 0.00018;
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        [System.ComponentModel.DefaultValueAttribute(Arrowtype_type.Tick)]
        public Arrowtype_type Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("size")]
        [System.ComponentModel.DefaultValueAttribute(0.005)]
        public double Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("penwidth")]
        [System.ComponentModel.DefaultValueAttribute(0.00018)]
        public double Penwidth {
            get {
                return this.penwidthField;
            }
            set {
                this.penwidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("curve_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Curve_type : Edge_type {
        
        private Style_type styleField;
        
        [System.Xml.Serialization.XmlElementAttribute("style")]
        public Style_type Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("dimarc_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Dimarc_type {
        
        private Fdarc3_type arcField;
        
        private Point_type_3d positionField;
        
        private Dimdimline_type dimension_lineField;
        
        private Extline_type extension_lineField;
        
        private Arrow_type arrowField;
        
        private Font_type fontField;
        
        private Dimtext_type textField;
        
        private string guidField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string layerField = "DIM";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string colourField = "000000";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Dimarc_type() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("arc")]
        public Fdarc3_type Arc {
            get {
                return this.arcField;
            }
            set {
                this.arcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extension_line")]
        public Extline_type Extension_line {
            get {
                return this.extension_lineField;
            }
            set {
                this.extension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("font")]
        public Font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("text")]
        public Dimtext_type Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("layer")]
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        public string Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        [System.ComponentModel.DefaultValueAttribute("000000")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("dimdimline_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Dimdimline_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double extension_aField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double penwidthField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Dimdimline_type() {
            this.extension_aField = 0.005;
            this.penwidthField = 0.00018;
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("extension_a")]
        [System.ComponentModel.DefaultValueAttribute(0.005)]
        public double Extension_a {
            get {
                return this.extension_aField;
            }
            set {
                this.extension_aField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("penwidth")]
        [System.ComponentModel.DefaultValueAttribute(0.00018)]
        public double Penwidth {
            get {
                return this.penwidthField;
            }
            set {
                this.penwidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("dimline_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Dimline_type {
        
        private Point_type_3d positionField;
        
        private Point_type_3d plane_xField;
        
        private Point_type_3d plane_yField;
        
        private Dimdimline_type dimension_lineField;
        
        private Extline_type extension_lineField;
        
        private Arrow_type arrowField;
        
        private Font_type fontField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Point_type_3d> pointField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Dimtext_type> textField;
        
        private string guidField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool dynamicField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string layerField = "DIM";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string colourField = "000000";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Dimline_type() {
            this.pointField = new System.Collections.Generic.List<Point_type_3d>();
            this.textField = new System.Collections.Generic.List<Dimtext_type>();
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plane_x")]
        public Point_type_3d Plane_x {
            get {
                return this.plane_xField;
            }
            set {
                this.plane_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plane_y")]
        public Point_type_3d Plane_y {
            get {
                return this.plane_yField;
            }
            set {
                this.plane_yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extension_line")]
        public Extline_type Extension_line {
            get {
                return this.extension_lineField;
            }
            set {
                this.extension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("font")]
        public Font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("point")]
        public System.Collections.Generic.List<Point_type_3d> Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("text")]
        public System.Collections.Generic.List<Dimtext_type> Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TextSpecified {
            get {
                return this.Text != null && this.Text.Count != 0;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("dynamic")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Dynamic {
            get {
                return this.dynamicField;
            }
            set {
                this.dynamicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("layer")]
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        public string Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        [System.ComponentModel.DefaultValueAttribute("000000")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("dimtext_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Dimtext_type {
        
        private Point_type_3d positionField;
        
        private Point_type_3d plane_xField;
        
        private Point_type_3d plane_yField;
        
        private double valueField;
        
        private string textField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int decimalsField = 2;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Lengthunit_type length_unitField = Lengthunit_type.M;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Angleunit_type angle_unitField = Angleunit_type.Rad;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool measurement_unitField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string prefixField = "";

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string suffixField = "";

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string colourField = "000000";

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Halign_type h_alignField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Valign_type v_alignField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Dimtext_type() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plane_x")]
        public Point_type_3d Plane_x {
            get {
                return this.plane_xField;
            }
            set {
                this.plane_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plane_y")]
        public Point_type_3d Plane_y {
            get {
                return this.plane_yField;
            }
            set {
                this.plane_yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("text")]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("decimals")]
        [System.ComponentModel.DefaultValueAttribute(2)]
        public int Decimals {
            get {
                return this.decimalsField;
            }
            set {
                this.decimalsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("length_unit")]
        [System.ComponentModel.DefaultValueAttribute(Lengthunit_type.M)]
        public Lengthunit_type Length_unit {
            get {
                return this.length_unitField;
            }
            set {
                this.length_unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("angle_unit")]
        [System.ComponentModel.DefaultValueAttribute(Angleunit_type.Rad)]
        public Angleunit_type Angle_unit {
            get {
                return this.angle_unitField;
            }
            set {
                this.angle_unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("measurement_unit")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Measurement_unit {
            get {
                return this.measurement_unitField;
            }
            set {
                this.measurement_unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("prefix")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("suffix")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        [System.ComponentModel.DefaultValueAttribute("000000")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("h_align")]
        [System.ComponentModel.DefaultValueAttribute(Halign_type.Centered)]
        public Halign_type H_align {
            get {
                return this.h_alignField;
            }
            set {
                this.h_alignField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("v_align")]
        [System.ComponentModel.DefaultValueAttribute(Valign_type.Above)]
        public Valign_type V_align {
            get {
                return this.v_alignField;
            }
            set {
                this.v_alignField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("extline_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Extline_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool linesField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool base_point_on_dimension_lineField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double extension_aField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double extension_bField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double offset_cField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Extline_type() {
            this.linesField = true;
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("lines")]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("base_point_on_dimension_line")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Base_point_on_dimension_line {
            get {
                return this.base_point_on_dimension_lineField;
            }
            set {
                this.base_point_on_dimension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("extension_a")]
        [System.ComponentModel.DefaultValueAttribute(0d)]
        public double Extension_a {
            get {
                return this.extension_aField;
            }
            set {
                this.extension_aField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("extension_b")]
        [System.ComponentModel.DefaultValueAttribute(0d)]
        public double Extension_b {
            get {
                return this.extension_bField;
            }
            set {
                this.extension_bField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("offset_c")]
        [System.ComponentModel.DefaultValueAttribute(0d)]
        public double Offset_c {
            get {
                return this.offset_cField;
            }
            set {
                this.offset_cField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("fdarc3_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Fdarc3_type {
        
        private Point_type_3d centreField;
        
        private Point_type_3d local_xField;
        
        private Point_type_3d local_yField;
        
        private double radiusField;
        
        private double start_angleField;
        
        private double end_angleField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Fdarc3_type() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("centre")]
        public Point_type_3d Centre {
            get {
                return this.centreField;
            }
            set {
                this.centreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_x")]
        public Point_type_3d Local_x {
            get {
                return this.local_xField;
            }
            set {
                this.local_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_y")]
        public Point_type_3d Local_y {
            get {
                return this.local_yField;
            }
            set {
                this.local_yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("radius")]
        public double Radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("start_angle")]
        public double Start_angle {
            get {
                return this.start_angleField;
            }
            set {
                this.start_angleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("end_angle")]
        public double End_angle {
            get {
                return this.end_angleField;
            }
            set {
                this.end_angleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("line_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Line_type {
        
        private Point_type_3d startField;
        
        private Point_type_3d endField;
        
        [System.Xml.Serialization.XmlElementAttribute("start")]
        public Point_type_3d Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("end")]
        public Point_type_3d End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("point_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Point_type {
        
        private Point_type_3d locationField;
        
        private Style_type styleField;
        
        [System.Xml.Serialization.XmlElementAttribute("location")]
        public Point_type_3d Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("style")]
        public Style_type Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("solid_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Solid_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Region_type> facetsField;
        
        private Style_type styleField;
        
        private string guidField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Solid_type() {
            this.facetsField = new System.Collections.Generic.List<Region_type>();
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("facets")]
        [System.Xml.Serialization.XmlArrayItemAttribute("region", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Region_type> Facets {
            get {
                return this.facetsField;
            }
            set {
                this.facetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("style")]
        public Style_type Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("wl_leanto_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Wl_leanto_type {
        
        private Wl_st_type at_0_degreeField;
        
        private Wl_t_type at_90_degreeField;
        
        private Wl_t_type at_180_degreeField;
        
        private Wl_t_type at_270_degreeField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Bs_type> base_shellField;
        
        private Region_type regionField;
        
        private Entity_color colouringField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string hash_order_idField = "-1";

        private double pressure_factorField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Wl_leanto_type() {
            this.base_shellField = new System.Collections.Generic.List<Bs_type>();
            this.regionField = new Region_type();
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("at_0_degree")]
        public Wl_st_type At_0_degree {
            get {
                return this.at_0_degreeField;
            }
            set {
                this.at_0_degreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("at_90_degree")]
        public Wl_t_type At_90_degree {
            get {
                return this.at_90_degreeField;
            }
            set {
                this.at_90_degreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("at_180_degree")]
        public Wl_t_type At_180_degree {
            get {
                return this.at_180_degreeField;
            }
            set {
                this.at_180_degreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("at_270_degree")]
        public Wl_t_type At_270_degree {
            get {
                return this.at_270_degreeField;
            }
            set {
                this.at_270_degreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("base_shell")]
        public System.Collections.Generic.List<Bs_type> Base_shell {
            get {
                return this.base_shellField;
            }
            set {
                this.base_shellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Base_shellSpecified {
            get {
                return this.Base_shell != null && this.Base_shell.Count != 0;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegionSpecified {
            get {
                return this.Region != null && this.Region.Contour.Count != 0;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get {
                return this.colouringField;
            }
            set {
                this.colouringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this.hash_order_idField;
            }
            set {
                this.hash_order_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("pressure_factor")]
        public double Pressure_factor
        {
            get
            {
                return this.pressure_factorField;
            }
            set
            {
                this.pressure_factorField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("wl_ridge_roof_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Wl_ridge_roof_type {
        
        private Wl_t_type at_0_degreeField;
        
        private Wl_t_type at_90_degreeField;
        
        private Wl_t_type at_180_degreeField;
        
        private Wl_t_type at_270_degreeField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Bs_type> base_shellField;
        
        private Region_type regionField;
        
        private Entity_color colouringField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string hash_order_idField = "-1";
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Wl_ridge_roof_type() {
            this.base_shellField = new System.Collections.Generic.List<Bs_type>();
            this.regionField = new Region_type();
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("at_0_degree")]
        public Wl_t_type At_0_degree {
            get {
                return this.at_0_degreeField;
            }
            set {
                this.at_0_degreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("at_90_degree")]
        public Wl_t_type At_90_degree {
            get {
                return this.at_90_degreeField;
            }
            set {
                this.at_90_degreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("at_180_degree")]
        public Wl_t_type At_180_degree {
            get {
                return this.at_180_degreeField;
            }
            set {
                this.at_180_degreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("at_270_degree")]
        public Wl_t_type At_270_degree {
            get {
                return this.at_270_degreeField;
            }
            set {
                this.at_270_degreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("base_shell")]
        public System.Collections.Generic.List<Bs_type> Base_shell {
            get {
                return this.base_shellField;
            }
            set {
                this.base_shellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Base_shellSpecified {
            get {
                return this.Base_shell != null && this.Base_shell.Count != 0;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegionSpecified {
            get {
                return this.Region != null && this.Region.Contour.Count != 0;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get {
                return this.colouringField;
            }
            set {
                this.colouringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this.hash_order_idField;
            }
            set {
                this.hash_order_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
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
