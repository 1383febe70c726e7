namespace PribeDex.Interop.StruXml.Data {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("dimdiam_type", Namespace="urn:pribedex")]
    public class Dimdiam_type {
        
        private Fdarc3_type arcField;
        
        private Point_type_3d positionField;
        
        private Dimdimline_type dimension_lineField;
        
        private Arrow_type arrowField;
        
        private Font_type fontField;
        
        private Dimtext_type textField;

        private string guidField;

        private string _layer = "DIM";

        private string _colour = "000000";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Dimdiam_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("arc")]
        public Fdarc3_type Arc {
            get {
                return this.arcField;
            }
            set {
                this.arcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("font")]
        public Font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("text")]
        public Dimtext_type Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        [System.Xml.Serialization.XmlAttributeAttribute("layer")]
        public string Layer {
            get {
                return this._layer;
            }
            set {
                this._layer = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("000000")]
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour {
            get {
                return this._colour;
            }
            set {
                this._colour = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("dimradius_type", Namespace="urn:pribedex")]
    public class Dimradius_type {
        
        private Fdarc3_type arcField;
        
        private Point_type_3d positionField;
        
        private Dimdimline_type dimension_lineField;
        
        private Arrow_type arrowField;
        
        private Font_type fontField;
        
        private Dimtext_type textField;

        private string guidField;

        private string _layer = "DIM";

        private string _colour = "000000";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Dimradius_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("arc")]
        public Fdarc3_type Arc {
            get {
                return this.arcField;
            }
            set {
                this.arcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("font")]
        public Font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("text")]
        public Dimtext_type Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        [System.Xml.Serialization.XmlAttributeAttribute("layer")]
        public string Layer {
            get {
                return this._layer;
            }
            set {
                this._layer = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("000000")]
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour {
            get {
                return this._colour;
            }
            set {
                this._colour = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("dimangle_type", Namespace="urn:pribedex")]
    public class Dimangle_type {
        
        private Fdarc3_type arcField;
        
        private Point_type_3d baseField;
        
        private Line_type line1Field;
        
        private Line_type line2Field;
        
        private Dimdimline_type dimension_lineField;
        
        private Extline_type extension_lineField;
        
        private Arrow_type arrowField;
        
        private Font_type fontField;
        
        private Dimtext_type textField;

        private string guidField;

        private double betaField;

        private double rs1Field;

        private double re1Field;

        private double rs2Field;

        private double re2Field;

        private string _layer = "DIM";

        private string _colour = "000000";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Dimangle_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("arc")]
        public Fdarc3_type Arc {
            get {
                return this.arcField;
            }
            set {
                this.arcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base")]
        public Point_type_3d Base {
            get {
                return this.baseField;
            }
            set {
                this.baseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("line1")]
        public Line_type Line1 {
            get {
                return this.line1Field;
            }
            set {
                this.line1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("line2")]
        public Line_type Line2 {
            get {
                return this.line2Field;
            }
            set {
                this.line2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extension_line")]
        public Extline_type Extension_line {
            get {
                return this.extension_lineField;
            }
            set {
                this.extension_lineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("font")]
        public Font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("text")]
        public Dimtext_type Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("beta")]
        public double Beta {
            get {
                return this.betaField;
            }
            set {
                this.betaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rs1")]
        public double Rs1 {
            get {
                return this.rs1Field;
            }
            set {
                this.rs1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("re1")]
        public double Re1 {
            get {
                return this.re1Field;
            }
            set {
                this.re1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rs2")]
        public double Rs2 {
            get {
                return this.rs2Field;
            }
            set {
                this.rs2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("re2")]
        public double Re2 {
            get {
                return this.re2Field;
            }
            set {
                this.re2Field = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        [System.Xml.Serialization.XmlAttributeAttribute("layer")]
        public string Layer {
            get {
                return this._layer;
            }
            set {
                this._layer = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("000000")]
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour {
            get {
                return this._colour;
            }
            set {
                this._colour = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("dimfloor_type", Namespace="urn:pribedex")]
    public class Dimfloor_type {
        
        private Point_type_3d positionField;
        
        private Point_type_3d plane_xField;
        
        private Point_type_3d plane_yField;
        
        private Font_type fontField;
        
        private Dimtext_type textField;

        private string guidField;

        private double sizeField;

        private string _layer = "DIM";

        private string _colour = "000000";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Dimfloor_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("plane_x")]
        public Point_type_3d Plane_x {
            get {
                return this.plane_xField;
            }
            set {
                this.plane_xField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("plane_y")]
        public Point_type_3d Plane_y {
            get {
                return this.plane_yField;
            }
            set {
                this.plane_yField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("font")]
        public Font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("text")]
        public Dimtext_type Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("size")]
        public double Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        [System.Xml.Serialization.XmlAttributeAttribute("layer")]
        public string Layer {
            get {
                return this._layer;
            }
            set {
                this._layer = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("000000")]
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour {
            get {
                return this._colour;
            }
            set {
                this._colour = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("layer_type", Namespace="urn:pribedex")]
    public class Layer_type {
        
        private string nameField = "0";

        private string colourField = "000000";

        private bool hiddenField;

        private bool protectedField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Layer_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("0")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("000000")]
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("hidden")]
        public bool Hidden {
            get {
                return this.hiddenField;
            }
            set {
                this.hiddenField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("protected")]
        public bool Protected {
            get {
                return this.protectedField;
            }
            set {
                this.protectedField = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("linetype_type", Namespace="urn:pribedex")]
    public class Linetype_type {
        
        private string nameField;

        private System.Collections.Generic.List<double> _distances;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Linetype_type() {
            this._distances = new System.Collections.Generic.List<double>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("distances")]
        public System.Collections.Generic.List<double> Distances {
            get {
                return this._distances;
            }
            set {
                this._distances = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistancesSpecified {
            get {
                return ((this.Distances != null) 
                            && (this.Distances.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("text_type", Namespace="urn:pribedex")]
    public class Text_type {
        
        private Point_type_3d positionField;
        
        private Point_type_3d local_xField;
        
        private Point_type_3d local_yField;
        
        private Style_type styleField;
        
        private string guidField;
        
        private string textField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Text_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("local_x")]
        public Point_type_3d Local_x {
            get {
                return this.local_xField;
            }
            set {
                this.local_xField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("local_y")]
        public Point_type_3d Local_y {
            get {
                return this.local_yField;
            }
            set {
                this.local_yField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("style")]
        public Style_type Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("text")]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("gen_stjoint_type", Namespace="urn:pribedex")]
    public class Gen_stjoint_type {
        
        private Point_type_3d connection_pointField;
        
        private System.Collections.Generic.List<string> _connected_items;

        private Entity_color colouringField;

        private string guidField;

        private System.DateTime _last_change;

        private Modification_type actionField;

        private string _hash_order_id = "-1";

        private string nameField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Gen_stjoint_type() {
            this._connected_items = new System.Collections.Generic.List<string>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connection_point")]
        public Point_type_3d Connection_point {
            get {
                return this.connection_pointField;
            }
            set {
                this.connection_pointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connected_items")]
        public System.Collections.Generic.List<string> Connected_items {
            get {
                return this._connected_items;
            }
            set {
                this._connected_items = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get {
                return this.colouringField;
            }
            set {
                this.colouringField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get {
                return this._last_change;
            }
            set {
                this._last_change = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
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
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("bolt_length_type", Namespace="urn:pribedex")]
    public class Bolt_length_type {
        
        private double _l;

        private double lsField;

        private double lgField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Bolt_length_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("l")]
        public double L {
            get {
                return this._l;
            }
            set {
                this._l = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ls")]
        public double Ls {
            get {
                return this.lsField;
            }
            set {
                this.lsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("lg")]
        public double Lg {
            get {
                return this.lgField;
            }
            set {
                this.lgField = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("bolt_data_type", Namespace="urn:pribedex")]
    public class Bolt_data_type {
        
        private System.Collections.Generic.List<Bolt_length_type> _bolt_length;
        
        private string familyField;
        
        private double _d;
        
        private double pitchField;
        
        private double stress_areaField;
        
        private double bolt_bField;
        
        private double bolt_cField;
        
        private double bolt_dsField;
        
        private double bolt_daField;
        
        private double bolt_dwField;
        
        private double bolt_eField;
        
        private double bolt_kField;
        
        private double bolt_sField;
        
        private double bolt_rField;
        
        private double nut_mField;
        
        private double nut_eField;
        
        private double nut_sField;
        
        private double washer_thicknessField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Bolt_data_type() {
            this._bolt_length = new System.Collections.Generic.List<Bolt_length_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("bolt_length")]
        public System.Collections.Generic.List<Bolt_length_type> Bolt_length {
            get {
                return this._bolt_length;
            }
            set {
                this._bolt_length = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("family")]
        public string Family {
            get {
                return this.familyField;
            }
            set {
                this.familyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("d")]
        public double D {
            get {
                return this._d;
            }
            set {
                this._d = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("pitch")]
        public double Pitch {
            get {
                return this.pitchField;
            }
            set {
                this.pitchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("stress_area")]
        public double Stress_area {
            get {
                return this.stress_areaField;
            }
            set {
                this.stress_areaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolt_b")]
        public double Bolt_b {
            get {
                return this.bolt_bField;
            }
            set {
                this.bolt_bField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolt_c")]
        public double Bolt_c {
            get {
                return this.bolt_cField;
            }
            set {
                this.bolt_cField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolt_ds")]
        public double Bolt_ds {
            get {
                return this.bolt_dsField;
            }
            set {
                this.bolt_dsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolt_da")]
        public double Bolt_da {
            get {
                return this.bolt_daField;
            }
            set {
                this.bolt_daField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolt_dw")]
        public double Bolt_dw {
            get {
                return this.bolt_dwField;
            }
            set {
                this.bolt_dwField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolt_e")]
        public double Bolt_e {
            get {
                return this.bolt_eField;
            }
            set {
                this.bolt_eField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolt_k")]
        public double Bolt_k {
            get {
                return this.bolt_kField;
            }
            set {
                this.bolt_kField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolt_s")]
        public double Bolt_s {
            get {
                return this.bolt_sField;
            }
            set {
                this.bolt_sField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolt_r")]
        public double Bolt_r {
            get {
                return this.bolt_rField;
            }
            set {
                this.bolt_rField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nut_m")]
        public double Nut_m {
            get {
                return this.nut_mField;
            }
            set {
                this.nut_mField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nut_e")]
        public double Nut_e {
            get {
                return this.nut_eField;
            }
            set {
                this.nut_eField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nut_s")]
        public double Nut_s {
            get {
                return this.nut_sField;
            }
            set {
                this.nut_sField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("washer_thickness")]
        public double Washer_thickness {
            get {
                return this.washer_thicknessField;
            }
            set {
                this.washer_thicknessField = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("bolt_lib_type", Namespace="urn:pribedex")]
    public class Bolt_lib_type {
        
        private Bolt_data_type bolt_dataField;

        private string nameField;

        private string guidField;

        private System.DateTime _last_change;

        private Modification_type actionField;

        private string _hash_order_id = "-1";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Bolt_lib_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("bolt_data")]
        public Bolt_data_type Bolt_data {
            get {
                return this.bolt_dataField;
            }
            set {
                this.bolt_dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get {
                return this._last_change;
            }
            set {
                this._last_change = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("bar_end_lib_type", Namespace="urn:pribedex")]
    public class Bar_end_lib_type {
        
        private Simple_connectivity_type connectivityField;

        private string nameField;

        private string guidField;

        private System.DateTime _last_change;

        private Modification_type actionField;

        private string _hash_order_id = "-1";

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Bar_end_lib_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connectivity")]
        public Simple_connectivity_type Connectivity {
            get {
                return this.connectivityField;
            }
            set {
                this.connectivityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get {
                return this._last_change;
            }
            set {
                this._last_change = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("sj_data_type", Namespace="urn:pribedex")]
    public class Sj_data_type {
        
        private Sj_datatype_names typeField;
        
        private string valueField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Sj_data_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public Sj_datatype_names Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("sj_boltline_type", Namespace="urn:pribedex")]
    public class Sj_boltline_type {
        
        private string distanceField;
        
        private string fromField;
        
        private string boltsField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Sj_boltline_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("distance")]
        public string Distance {
            get {
                return this.distanceField;
            }
            set {
                this.distanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("from")]
        public string From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("bolts")]
        public string Bolts {
            get {
                return this.boltsField;
            }
            set {
                this.boltsField = value;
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
                return ((this.AnyAttribute != null) 
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
}
