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
    [System.Xml.Serialization.XmlTypeAttribute("coverlist_type", Namespace="urn:pribedex")]
    public class Coverlist_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Coverlist_typeCover> _cover;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cover")]
        public System.Collections.Generic.List<Coverlist_typeCover> Cover {
            get {
                return this._cover;
            }
            set {
                this._cover = value;
            }
        }
        
        public Coverlist_type() {
            this._cover = new System.Collections.Generic.List<Coverlist_typeCover>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Coverlist_typeCover", Namespace="urn:pribedex", AnonymousType=true)]
    public class Coverlist_typeCover {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int _stage = 1;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _end_stage = "last_stage";
        
        public Coverlist_typeCover() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.ComponentModel.DefaultValueAttribute(1)]
        [System.Xml.Serialization.XmlAttributeAttribute("stage")]
        public int Stage {
            get {
                return this._stage;
            }
            set {
                this._stage = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        [System.Xml.Serialization.XmlAttributeAttribute("end_stage")]
        public string End_stage {
            get {
                return this._end_stage;
            }
            set {
                this._end_stage = value;
            }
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
