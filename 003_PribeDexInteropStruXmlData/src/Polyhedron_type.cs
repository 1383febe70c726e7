namespace PribeDex.Interop.StruXml.Data
{
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("polyhedron_type", Namespace="urn:pribedex")]
    public partial class Polyhedron_type {
        
        private System.Collections.Generic.List<Point_type_3d> _vertices_in_index_orderField;
        
        private System.Collections.Generic.List<Ts_visible_edge_type> _visible_edgeField;

        private System.Collections.Generic.List<Ts_surface_type> _surfaceField;
        
        private uint _fillmodeField = 1;
        
        private uint _fillcolorField = 0;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttributeField;
        
        public Polyhedron_type() {
            this._vertices_in_index_orderField = new System.Collections.Generic.List<Point_type_3d>();
            this._visible_edgeField = new System.Collections.Generic.List<Ts_visible_edge_type>();
            this._surfaceField = new System.Collections.Generic.List<Ts_surface_type>();
            this._anyAttributeField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("vertices_in_index_order")]
        [System.Xml.Serialization.XmlArrayItemAttribute("vertex", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Point_type_3d> Vertices_in_index_order {
            get {
                return this._vertices_in_index_orderField;
            }
            set {
                this._vertices_in_index_orderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("visible_edge")]
        public System.Collections.Generic.List<Ts_visible_edge_type> Visible_edge {
            get {
                return this._visible_edgeField;
            }
            set {
                this._visible_edgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Visible_edgeSpecified {
            get {
                return ((this.Visible_edge != null) 
                        && (0 != this.Visible_edge.Count));
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("surface")]
        public System.Collections.Generic.List<Ts_surface_type> Surface {
            get {
                return this._surfaceField;
            }
            set {
                this._surfaceField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(1L)]
        [System.Xml.Serialization.XmlAttributeAttribute("fillmode")]
        public uint Fillmode {
            get {
                return this._fillmodeField;
            }
            set {
                this._fillmodeField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0L)]
        [System.Xml.Serialization.XmlAttributeAttribute("fillcolor")]
        public uint Fillcolor {
            get {
                return this._fillcolorField;
            }
            set {
                this._fillcolorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttributeField;
            }
            set {
                this._anyAttributeField = value;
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
