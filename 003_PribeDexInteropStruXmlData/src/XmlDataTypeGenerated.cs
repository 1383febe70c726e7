namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("style_type", Namespace="urn:pribedex")]
    public class Style_type
    {
        
        [System.Xml.Serialization.XmlElementAttribute("filling")]
        public Fill_type Filling { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("font")]
        public Text_font_type Font { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _layer = "0";
        
        [System.ComponentModel.DefaultValueAttribute("0")]
        [System.Xml.Serialization.XmlAttributeAttribute("layer")]
        public string Layer
        {
            get
            {
                return this._layer;
            }
            set
            {
                this._layer = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _colour = "000000";
        
        [System.ComponentModel.DefaultValueAttribute("000000")]
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour
        {
            get
            {
                return this._colour;
            }
            set
            {
                this._colour = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _line_style = "CONTINUOUS";
        
        [System.ComponentModel.DefaultValueAttribute("CONTINUOUS")]
        [System.Xml.Serialization.XmlAttributeAttribute("line_style")]
        public string Line_style
        {
            get
            {
                return this._line_style;
            }
            set
            {
                this._line_style = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _penwidth;
        
        [System.ComponentModel.DefaultValueAttribute(0D)]
        [System.Xml.Serialization.XmlAttributeAttribute("penwidth")]
        public double Penwidth
        {
            get
            {
                return this._penwidth;
            }
            set
            {
                this._penwidth = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Pointstyle_type _point_style;
        
        [System.ComponentModel.DefaultValueAttribute(Pointstyle_type.Cross)]
        [System.Xml.Serialization.XmlAttributeAttribute("point_style")]
        public Pointstyle_type Point_style
        {
            get
            {
                return this._point_style;
            }
            set
            {
                this._point_style = value;
            }
        }
        
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		[System.Xml.Serialization.XmlAnyAttribute()]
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
				return (this.AnyAttribute != null) 
						&& (this.AnyAttribute.Count != 0);
			}
		}
        
        public Style_type()
        {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("fill_type", Namespace="urn:pribedex")]
    public class Fill_type
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Fillmode_type _mode;
        
        [System.ComponentModel.DefaultValueAttribute(Fillmode_type.Auto_fill)]
        [System.Xml.Serialization.XmlAttributeAttribute("mode")]
        public Fillmode_type Mode
        {
            get
            {
                return this._mode;
            }
            set
            {
                this._mode = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _colour = "000000";
        
        [System.ComponentModel.DefaultValueAttribute("000000")]
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour
        {
            get
            {
                return this._colour;
            }
            set
            {
                this._colour = value;
            }
        }
        
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		[System.Xml.Serialization.XmlAnyAttribute()]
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
				return (this.AnyAttribute != null) 
						&& (this.AnyAttribute.Count != 0);
			}
		}
        
        public Fill_type()
        {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("text_font_type", Namespace="urn:pribedex")]
    public class Text_font_type : Font_type
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Hor_align _h_align;
        
        [System.ComponentModel.DefaultValueAttribute(Hor_align.Left)]
        [System.Xml.Serialization.XmlAttributeAttribute("h_align")]
        public Hor_align H_align
        {
            get
            {
                return this._h_align;
            }
            set
            {
                this._h_align = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Ver_align _v_align = Ver_align.Bottom;
        
        [System.ComponentModel.DefaultValueAttribute(Ver_align.Bottom)]
        [System.Xml.Serialization.XmlAttributeAttribute("v_align")]
        public Ver_align V_align
        {
            get
            {
                return this._v_align;
            }
            set
            {
                this._v_align = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("font_type", Namespace="urn:pribedex")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Text_font_type))]
    public class Font_type
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _font = "Tahoma";
        
        [System.ComponentModel.DefaultValueAttribute("Tahoma")]
        [System.Xml.Serialization.XmlAttributeAttribute("font")]
        public string Font
        {
            get
            {
                return this._font;
            }
            set
            {
                this._font = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Script_type _script = Script_type.Western;
        
        [System.ComponentModel.DefaultValueAttribute(Script_type.Western)]
        [System.Xml.Serialization.XmlAttributeAttribute("script")]
        public Script_type Script
        {
            get
            {
                return this._script;
            }
            set
            {
                this._script = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _size = 0.004D;
        
        [System.ComponentModel.DefaultValueAttribute(0.004D)]
        [System.Xml.Serialization.XmlAttributeAttribute("size")]
        public double Size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _width = 1D;
        
        [System.ComponentModel.DefaultValueAttribute(1D)]
        [System.Xml.Serialization.XmlAttributeAttribute("width")]
        public double Width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _slant;
        
        [System.ComponentModel.DefaultValueAttribute(0D)]
        [System.Xml.Serialization.XmlAttributeAttribute("slant")]
        public double Slant
        {
            get
            {
                return this._slant;
            }
            set
            {
                this._slant = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _bold;
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("bold")]
        public bool Bold
        {
            get
            {
                return this._bold;
            }
            set
            {
                this._bold = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _italic;
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("italic")]
        public bool Italic
        {
            get
            {
                return this._italic;
            }
            set
            {
                this._italic = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _underline;
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("underline")]
        public bool Underline
        {
            get
            {
                return this._underline;
            }
            set
            {
                this._underline = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _strikethrough;
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("strikethrough")]
        public bool Strikethrough
        {
            get
            {
                return this._strikethrough;
            }
            set
            {
                this._strikethrough = value;
            }
        }
        
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		[System.Xml.Serialization.XmlAnyAttribute()]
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
				return (this.AnyAttribute != null) 
						&& (this.AnyAttribute.Count != 0);
			}
		}
        
        public Font_type()
        {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("region_group_type", Namespace="urn:pribedex")]
    public class Region_group_type
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Region_type> _region;
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public System.Collections.Generic.List<Region_type> Region
        {
            get
            {
                return this._region;
            }
            set
            {
                this._region = value;
            }
        }
        
        public Region_group_type()
        {
            this._region = new System.Collections.Generic.List<Region_type>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("slab_stiffness_record", Namespace="urn:pribedex")]
    public class Slab_stiffness_record
    {
        
        [System.Xml.Serialization.XmlAttributeAttribute("bending_1_1")]
        public double Bending_1_1 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("bending_2_2")]
        public double Bending_2_2 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("bending_1_2")]
        public double Bending_1_2 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("membran_1_1")]
        public double Membran_1_1 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("membran_2_2")]
        public double Membran_2_2 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("membran_1_2")]
        public double Membran_1_2 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("shear_1_3")]
        public double Shear_1_3 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("shear_2_3")]
        public double Shear_2_3 { get; set; }
        
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		[System.Xml.Serialization.XmlAnyAttribute()]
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
				return (this.AnyAttribute != null) 
						&& (this.AnyAttribute.Count != 0);
			}
		}
        
        public Slab_stiffness_record()
        {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("slab_stiffness_factors", Namespace="urn:pribedex")]
    public class Slab_stiffness_factors
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Slab_stiffness_record> _factors;
        
        [System.Xml.Serialization.XmlElementAttribute("factors")]
        public System.Collections.Generic.List<Slab_stiffness_record> Factors
        {
            get
            {
                return this._factors;
            }
            set
            {
                this._factors = value;
            }
        }
        
        public Slab_stiffness_factors()
        {
            this._factors = new System.Collections.Generic.List<Slab_stiffness_record>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("wall_connections_type", Namespace="urn:pribedex")]
    public class Wall_connections_type
    {

        [System.Xml.Serialization.XmlElementAttribute("bottom_edge")]
        public Conn_side_type Bottom_edge { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("right_edge")]
        public Conn_side_type Right_edge { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("top_edge")]
        public Conn_side_type Top_edge { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("left_edge")]
        public Conn_side_type Left_edge { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("conn_side_type", Namespace="urn:pribedex")]
    public class Conn_side_type
    {

        [System.Xml.Serialization.XmlElementAttribute("non_rigid_connection")]
        public Pc_nonrigid_connection_type Non_rigid_connection { get; set; }
        
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		[System.Xml.Serialization.XmlAnyAttribute()]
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
				return (this.AnyAttribute != null) 
						&& (this.AnyAttribute.Count != 0);
			}
		}
        
        public Conn_side_type()
        {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("pc_nonrigid_connection_type", Namespace="urn:pribedex")]
    public class Pc_nonrigid_connection_type
    {

        [System.Xml.Serialization.XmlAttributeAttribute("predefined_rigidity")]
        public string Predefined_rigidity { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string Id { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("start_point_connected")]
        public bool Start_point_connected { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("end_point_connected")]
        public bool End_point_connected { get; set; }
        
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		[System.Xml.Serialization.XmlAnyAttribute()]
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
				return (this.AnyAttribute != null) 
						&& (this.AnyAttribute.Count != 0);
			}
		}
        
        public Pc_nonrigid_connection_type()
        {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("buckling_record", Namespace="urn:pribedex")]
    public class Buckling_record
    {

        [System.Xml.Serialization.XmlElementAttribute("start_point")]
        public Point_type_3d Start_point { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("end_point")]
        public Point_type_3d End_point { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _beta = 1D;
        
        [System.ComponentModel.DefaultValueAttribute(1D)]
        [System.Xml.Serialization.XmlAttributeAttribute("beta")]
        public double Beta
        {
            get
            {
                return this._beta;
            }
            set
            {
                this._beta = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Segmentposition_type Position { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _continously_restrained;
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("continously_restrained")]
        public bool Continously_restrained
        {
            get
            {
                return this._continously_restrained;
            }
            set
            {
                this._continously_restrained = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _cantilever;
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("cantilever")]
        public bool Cantilever
        {
            get
            {
                return this._cantilever;
            }
            set
            {
                this._cantilever = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Ver_align _load_position;
        
        [System.ComponentModel.DefaultValueAttribute(Ver_align.Top)]
        [System.Xml.Serialization.XmlAttributeAttribute("load_position")]
        public Ver_align Load_position
        {
            get
            {
                return this._load_position;
            }
            set
            {
                this._load_position = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public Bar_buckling_type Type { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _sway;
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("sway")]
        public bool Sway
        {
            get
            {
                return this._sway;
            }
            set
            {
                this._sway = value;
            }
        }
        
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		[System.Xml.Serialization.XmlAnyAttribute()]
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
				return (this.AnyAttribute != null) 
						&& (this.AnyAttribute.Count != 0);
			}
		}
        
        public Buckling_record()
        {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("buckling_data_type", Namespace="urn:pribedex")]
    public class Buckling_data_type
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Buckling_record> _buckling_length;
        
        [System.Xml.Serialization.XmlElementAttribute("buckling_length")]
        public System.Collections.Generic.List<Buckling_record> Buckling_length
        {
            get
            {
                return this._buckling_length;
            }
            set
            {
                this._buckling_length = value;
            }
        }
        
        public Buckling_data_type()
        {
            this._buckling_length = new System.Collections.Generic.List<Buckling_record>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("apex_buckling_type", Namespace="urn:pribedex")]
    public class Apex_buckling_type
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Buckling_record> _buckling_length;
        
        [System.Xml.Serialization.XmlElementAttribute("buckling_length")]
        public System.Collections.Generic.List<Buckling_record> Buckling_length
        {
            get
            {
                return this._buckling_length;
            }
            set
            {
                this._buckling_length = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Buckling_lengthSpecified
        {
            get
            {
                return (this.Buckling_length != null) 
                        && (this.Buckling_length.Count != 0);
            }
        }
        
        public Apex_buckling_type()
        {
            this._buckling_length = new System.Collections.Generic.List<Buckling_record>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("shell_buckling_type", Namespace="urn:pribedex")]
    public class Shell_buckling_type
    {

        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        public string Hash_order_id
        {
            get
            {
                return this._hash_order_id;
            }
            set
            {
                this._hash_order_id = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("base_shell")]
        public string Base_shell { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public Point_type_3d Direction { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _beta;
        
        [System.ComponentModel.DefaultValueAttribute(0D)]
        [System.Xml.Serialization.XmlAttributeAttribute("beta")]
        public double Beta
        {
            get
            {
                return this._beta;
            }
            set
            {
                this._beta = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("contour")]
        [System.Xml.Serialization.XmlArrayItemAttribute("edge", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Edge_type> Contour {
            get {
                return this._contour;
            }
            set {
                this._contour = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Edge_type> _contour;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute
        {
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
                            && (this.AnyAttribute.Count != 0));
            }
        }
        
        public Shell_buckling_type()
        {
            this._contour = new System.Collections.Generic.List<Edge_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("composite_part_type", Namespace="urn:pribedex")]
    public class Composite_part_type
    {

        [System.Xml.Serialization.XmlAttributeAttribute("material")]
        public string Material { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("section")]
        public string Section { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _cog_offset_x;
        
        [System.ComponentModel.DefaultValueAttribute(0D)]
        [System.Xml.Serialization.XmlAttributeAttribute("cog_offset_x")]
        public double Cog_offset_x
        {
            get
            {
                return this._cog_offset_x;
            }
            set
            {
                this._cog_offset_x = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _cog_offset_y;
        
        [System.ComponentModel.DefaultValueAttribute(0D)]
        [System.Xml.Serialization.XmlAttributeAttribute("cog_offset_y")]
        public double Cog_offset_y
        {
            get
            {
                return this._cog_offset_y;
            }
            set
            {
                this._cog_offset_y = value;
            }
        }
        
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		[System.Xml.Serialization.XmlAnyAttribute()]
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
				return (this.AnyAttribute != null) 
						&& (this.AnyAttribute.Count != 0);
			}
		}
        
        public Composite_part_type()
        {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("composite_prop_type", Namespace="urn:pribedex")]
    public class Composite_prop_type
    {

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public Composite_prop_name Name { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        public string Value { get; set; }
        
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		[System.Xml.Serialization.XmlAnyAttribute()]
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
				return (this.AnyAttribute != null) 
						&& (this.AnyAttribute.Count != 0);
			}
		}
        
        public Composite_prop_type()
        {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("composite_data", Namespace="urn:pribedex")]
    public class Composite_data
    {

        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public Composite_type Type { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Composite_part_type> _part;
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
        
        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        public string Hash_order_id
        {
            get
            {
                return this._hash_order_id;
            }
            set
            {
                this._hash_order_id = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Composite_prop_type> _property;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("part")]
        public System.Collections.Generic.List<Composite_part_type> Part {
            get {
                return this._part;
            }
            set {
                this._part = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("property")]
        public System.Collections.Generic.List<Composite_prop_type> Property {
            get {
                return this._property;
            }
            set {
                this._property = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PropertySpecified {
            get {
                return ((this.Property != null) 
                            && (this.Property.Count != 0));
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute
        {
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
                            && (this.AnyAttribute.Count != 0));
            }
        }
        
        public Composite_data()
        {
            this._part = new System.Collections.Generic.List<Composite_part_type>();
            this._property = new System.Collections.Generic.List<Composite_prop_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
}
