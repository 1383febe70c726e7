namespace PribeDex.Interop.StruXml.Data
{
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("level_point_type", Namespace="urn:pribedex")]
    public class Level_point_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlAttributeAttribute("x")]
        public double X {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("y")]
        public double Y {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("z_top")]
        public double Z_top {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("z_bottom")]
        public double Z_bottom {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<XmlAttribute> AnyAttribute {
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
                return (((this._anyAttribute != null) 
                            && (this._anyAttribute.Count != 0)));
            }
        }
        
        public Level_point_type() {
            this._anyAttribute = new System.Collections.Generic.List<XmlAttribute>();
        }
    }
}
