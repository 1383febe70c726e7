namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("cover_referencelist_type", Namespace="urn:pribedex")]
    public class Cover_referencelist_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Cover_referencelist_typeRef> _ref;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ref")]
        public System.Collections.Generic.List<Cover_referencelist_typeRef> Ref {
            get {
                return this._ref;
            }
            set {
                this._ref = value;
            }
        }
        
        public Cover_referencelist_type() {
            this._ref = new System.Collections.Generic.List<Cover_referencelist_typeRef>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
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
                return (this.AnyAttribute != null) && (this.AnyAttribute.Count != 0);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Cover_referencelist_typeRef", Namespace="urn:pribedex", AnonymousType=true)]
    public class Cover_referencelist_typeRef {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Edge_type> _edge;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("edge")]
        public System.Collections.Generic.List<Edge_type> Edge {
            get {
                return this._edge;
            }
            set {
                this._edge = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EdgeSpecified {
            get {
                return (this.Edge != null) && (this.Edge.Count != 0);
            }
        }
        
        public Cover_referencelist_typeRef() {
            this._edge = new System.Collections.Generic.List<Edge_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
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
                return (this.AnyAttribute != null) && (this.AnyAttribute.Count != 0);
            }
        }
    }
}
