namespace PribeDex.Interop.StruXml.Data
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.ComponentModel;


    [System.Xml.Serialization.XmlTypeAttribute("punching_reinforcement_type", Namespace="urn:pribedex")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class Punching_reinforcement_type
    {	
        [System.Xml.Serialization.XmlElementAttribute("base_shell")]
        public Guid_list_type Base_shell {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("punching_area")]
        public Guid_list_type Punching_area {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("bended_bar")]
        public Punching_reinforcement_typeBended_bar Bended_bar {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("open_stirrups")]
        public Punching_reinforcement_typeOpen_stirrups Open_stirrups {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("reinforcing_ring")]
        public Punching_reinforcement_typeReinforcing_ring Reinforcing_ring {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("stud_rails")]
        public Punching_reinforcement_typeStud_rails Stud_rails {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }

        [DefaultValue("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
			set {
				this._hash_order_id = value;
			}
        }
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";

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
		
		public Punching_reinforcement_type() {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
		}
    }
}
