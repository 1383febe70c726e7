namespace PribeDex.Interop.StruXml.Data
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.ComponentModel;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute("Punching_reinforcement_typeStud_railsPeikko_psb_product", AnonymousType=true, Namespace="urn:pribedex")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class Punching_reinforcement_typeStud_railsPeikko_psb_product {
		
        [System.Xml.Serialization.XmlElementAttribute("psh")]
        public Psh_data Psh {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("wire_diameter")]
        public double Wire_diameter {
            get;
            set;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return (this.AnyAttribute != null) && (this.AnyAttribute.Count != 0);
            }
        }
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
		
		public Punching_reinforcement_typeStud_railsPeikko_psb_product() {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
		}
	}
}
