namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("surface_stress_load_type", Namespace="urn:pribedex")]
    public class Surface_stress_load_type {
        
        private Region_type regionField;

        private System.Collections.Generic.List<Topbottom_value> stressField;
        
        private Point_type_3d directionField;
        
        private Entity_color colouringField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;

        private string hash_order_idField = "-1";
        
        private string load_caseField;
        
        private string commentField = "";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Surface_stress_load_type() {
            this.Region = new Region_type();
            this.stressField = new System.Collections.Generic.List<Topbottom_value>();
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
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
        
        [System.Xml.Serialization.XmlElementAttribute("stress")]
        public System.Collections.Generic.List<Topbottom_value> Stress {
            get {
                return this.stressField;
            }
            set {
                this.stressField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public Point_type_3d Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("load_case")]
        public string Load_case {
            get {
                return this.load_caseField;
            }
            set {
                this.load_caseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("comment")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("line_temperature_load_type", Namespace="urn:pribedex")]
    public class Line_temperature_load_type {
        
        private Edge_type edgeField;

        private System.Collections.Generic.List<Topbottom_value> temperatureField;
        
        private Point_type_3d directionField;
        
        private Point_type_3d normalField;
        
        private Entity_color colouringField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;

        private string hash_order_idField = "-1";
        
        private string load_caseField;
        
        private string commentField = "";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Line_temperature_load_type() {
            this.temperatureField = new System.Collections.Generic.List<Topbottom_value>();
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlElementAttribute("edge")]
        public Edge_type Edge {
            get {
                return this.edgeField;
            }
            set {
                this.edgeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public Point_type_3d Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("normal")]
        public Point_type_3d Normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("temperature")]
        public System.Collections.Generic.List<Topbottom_value> Temperature {
            get {
                return this.temperatureField;
            }
            set {
                this.temperatureField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("load_case")]
        public string Load_case {
            get {
                return this.load_caseField;
            }
            set {
                this.load_caseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("comment")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("line_stress_load_type", Namespace="urn:pribedex")]
    public class Line_stress_load_type {
        
        private Edge_type edgeField;

        private System.Collections.Generic.List<Topbottom_value> stressField;
        
        private Point_type_3d directionField;
        
        private Point_type_3d normalField;
        
        private Entity_color colouringField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;

        private string hash_order_idField = "-1";
        
        private string load_caseField;
        
        private string commentField = "";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Line_stress_load_type() {
            this.stressField = new System.Collections.Generic.List<Topbottom_value>();
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlElementAttribute("edge")]
        public Edge_type Edge {
            get {
                return this.edgeField;
            }
            set {
                this.edgeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public Point_type_3d Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("normal")]
        public Point_type_3d Normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stress")]
        public System.Collections.Generic.List<Topbottom_value> Stress {
            get {
                return this.stressField;
            }
            set {
                this.stressField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("load_case")]
        public string Load_case {
            get {
                return this.load_caseField;
            }
            set {
                this.load_caseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("comment")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("mass_point_type", Namespace="urn:pribedex")]
    public class Mass_point_type {
        
        private Point_type_3d positionField;
        
        private Entity_color colouringField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;

        private string hash_order_idField = "-1";
        
        private double valueField;
        
        private bool valueFieldSpecified;
        
        private bool apply_on_eccField;
        
        private bool apply_on_eccFieldSpecified;
        
        private string commentField = "";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Mass_point_type() {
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

        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double ValueValue {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ValueValueSpecified {
            get {
                return this.valueFieldSpecified;
            }
            set {
                this.valueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<double> Value {
            get {
                if ((this.ValueValueSpecified == true)) {
                    return new System.Nullable<double>(this.ValueValue);
                }
                else {
                    return null;
                }
            }
            set {
                this.ValueValue = value.GetValueOrDefault();
                this.ValueValueSpecified = (value != null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("apply_on_ecc")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Apply_on_eccValue {
            get {
                return this.apply_on_eccField;
            }
            set {
                this.apply_on_eccField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Apply_on_eccValueSpecified {
            get {
                return this.apply_on_eccFieldSpecified;
            }
            set {
                this.apply_on_eccFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<bool> Apply_on_ecc {
            get {
                if ((this.Apply_on_eccValueSpecified == true)) {
                    return new System.Nullable<bool>(this.Apply_on_eccValue);
                }
                else {
                    return null;
                }
            }
            set {
                this.Apply_on_eccValue = value.GetValueOrDefault();
                this.Apply_on_eccValueSpecified = (value != null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("comment")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("mass_conversion_type", Namespace="urn:pribedex")]
    public class Mass_conversion_type {
        
        private System.Collections.Generic.List<Mass_conversion_typeConversion> conversionField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Mass_conversion_type() {
            this.conversionField = new System.Collections.Generic.List<Mass_conversion_typeConversion>();
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlElementAttribute("conversion")]
        public System.Collections.Generic.List<Mass_conversion_typeConversion> Conversion {
            get {
                return this.conversionField;
            }
            set {
                this.conversionField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("Mass_conversion_typeConversion", AnonymousType=true, Namespace="urn:pribedex")]
    public class Mass_conversion_typeConversion {
        
        private double factorField;
        
        private string load_caseField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Mass_conversion_typeConversion() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("factor")]
        public double Factor {
            get {
                return this.factorField;
            }
            set {
                this.factorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("load_case")]
        public string Load_case {
            get {
                return this.load_caseField;
            }
            set {
                this.load_caseField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("footfall_type", Namespace="urn:pribedex")]
    public class Footfall_type {
        
        private Point_type_3d positionField;

        private System.Collections.Generic.List<Edge_type> contourField = new System.Collections.Generic.List<Edge_type>();

        private Region_type regionField;
        
        private Entity_color colouringField;
        
        private string commentField = "";
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;

        private string hash_order_idField = "-1";
        
        private string nameField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Footfall_type() {
            this.Region = new Region_type();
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

        [System.Xml.Serialization.XmlArrayAttribute("contour")]
        [System.Xml.Serialization.XmlArrayItemAttribute("edge", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Edge_type> Contour {
            get {
                return this.contourField;
            }
            set {
                this.contourField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContourSpecified {
            get {
                return ((this.Contour != null) 
                            && (0 != this.Contour.Count));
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
                return ((this.Region != null) 
                            && (0 != this.Region.Contour.Count));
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("comment")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("standard_spectra_type", Namespace="urn:pribedex")]
    public class Standard_spectra_type {
        
        private double agField;
        
        private double tDField;
        
        private double qField;
        
        private int typeField;
        
        private double sField;
        
        private double tBField;
        
        private double tCField;
        
        private double betaField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Standard_spectra_type() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ag")]
        public double Ag {
            get {
                return this.agField;
            }
            set {
                this.agField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TD")]
        public double TD {
            get {
                return this.tDField;
            }
            set {
                this.tDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("q")]
        public double Q {
            get {
                return this.qField;
            }
            set {
                this.qField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("S")]
        public double S {
            get {
                return this.sField;
            }
            set {
                this.sField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TB")]
        public double TB {
            get {
                return this.tBField;
            }
            set {
                this.tBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TC")]
        public double TC {
            get {
                return this.tCField;
            }
            set {
                this.tCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("beta")]
        public double Beta {
            get {
                return this.betaField;
            }
            set {
                this.betaField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("ec040_standard_spectra_type", Namespace="urn:pribedex")]
    public class Ec040_standard_spectra_type {
        
        private double agField;
        
        private double tDField;
        
        private double qField;
        
        private Ec40_tc_type tCField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Ec040_standard_spectra_type() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ag")]
        public double Ag {
            get {
                return this.agField;
            }
            set {
                this.agField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TD")]
        public double TD {
            get {
                return this.tDField;
            }
            set {
                this.tDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("q")]
        public double Q {
            get {
                return this.qField;
            }
            set {
                this.qField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TC")]
        public Ec40_tc_type TC {
            get {
                return this.tCField;
            }
            set {
                this.tCField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("EC_G2_horizontal_spectra_type", Namespace="urn:pribedex")]
    public class EC_G2_horizontal_spectra_type {
        
        private EC_G2_horizontal_spectra_typeAmplification_factors amplification_factorsField;
        
        private EC_G2_horizontal_spectra_typeSite_category site_categoryField;
        
        private double salphaRPField;

        private double sbetaRPField;

        private double fTField;

        private double fAField;

        private double chiField;

        private double tAField;

        private double tDField;
        
        private double betaHField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public EC_G2_horizontal_spectra_type() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlElementAttribute("amplification_factors")]
        public EC_G2_horizontal_spectra_typeAmplification_factors Amplification_factors {
            get {
                return this.amplification_factorsField;
            }
            set {
                this.amplification_factorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("site_category")]
        public EC_G2_horizontal_spectra_typeSite_category Site_category {
            get {
                return this.site_categoryField;
            }
            set {
                this.site_categoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("SalphaRP")]
        public double SalphaRP {
            get {
                return this.salphaRPField;
            }
            set {
                this.salphaRPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("SbetaRP")]
        public double SbetaRP {
            get {
                return this.sbetaRPField;
            }
            set {
                this.sbetaRPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("FT")]
        public double FT {
            get {
                return this.fTField;
            }
            set {
                this.fTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("FA")]
        public double FA {
            get {
                return this.fAField;
            }
            set {
                this.fAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Chi")]
        public double Chi {
            get {
                return this.chiField;
            }
            set {
                this.chiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TA")]
        public double TA {
            get {
                return this.tAField;
            }
            set {
                this.tAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TD")]
        public double TD {
            get {
                return this.tDField;
            }
            set {
                this.tDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("BetaH")]
        public double BetaH {
            get {
                return this.betaHField;
            }
            set {
                this.betaHField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("EC_G2_horizontal_spectra_typeAmplification_factors", AnonymousType=true, Namespace="urn:pribedex")]
    public class EC_G2_horizontal_spectra_typeAmplification_factors {
        
        private double falphaField;

        private double fbetaField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public EC_G2_horizontal_spectra_typeAmplification_factors() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Falpha")]
        public double Falpha {
            get {
                return this.falphaField;
            }
            set {
                this.falphaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Fbeta")]
        public double Fbeta {
            get {
                return this.fbetaField;
            }
            set {
                this.fbetaField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("EC_G2_horizontal_spectra_typeSite_category", AnonymousType=true, Namespace="urn:pribedex")]
    public class EC_G2_horizontal_spectra_typeSite_category {
        
        private EC_G2_seismic_ground_type typeField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public EC_G2_horizontal_spectra_typeSite_category() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public EC_G2_seismic_ground_type Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("EC_G2_vertical_spectra_type", Namespace="urn:pribedex")]
    public class EC_G2_vertical_spectra_type {
        
        private double betaVField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public EC_G2_vertical_spectra_type() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("BetaV")]
        public double BetaV {
            get {
                return this.betaVField;
            }
            set {
                this.betaVField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("spectra_record_type", Namespace="urn:pribedex")]
    public class Spectra_record_type {
        
        private double tField;
        
        private double sdField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Spectra_record_type() {
            this.anyAttrField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("T")]
        public double T {
            get {
                return this.tField;
            }
            set {
                this.tField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Sd")]
        public double Sd {
            get {
                return this.sdField;
            }
            set {
                this.sdField = value;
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
}
