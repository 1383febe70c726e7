namespace PribeDex.Interop.StruXml.Data
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.ComponentModel;


    [System.Xml.Serialization.XmlTypeAttribute("surface_rf_type", Namespace="urn:pribedex")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class Surface_rf_type
    {
		public Surface_rf_type() {
			this.Region = new Region_type();
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
		}
		
        [System.Xml.Serialization.XmlElementAttribute("base_shell")]
        public Guid_list_type Base_shell {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("surface_reinforcement_parameters")]
        public Guid_list_type Surface_reinforcement_parameters {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("straight")]
        public Surface_rf_typeStraight Straight {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("centric")]
        public Surface_rf_typeCentric Centric {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("wire")]
        public Rf_wire_type Wire {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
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

        [DefaultValue("0000a0")]
        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour {
            get {
                return this._colour;
            }
			set {
				this._colour = value;
			}
        }

        [DefaultValue(Srf_treatment_type.Manual)]
        [System.Xml.Serialization.XmlAttributeAttribute("created_by")]
        public Srf_treatment_type Created_by {
            get {
                return this._created_by;
            }
			set {
				this._created_by = value;
			}
        }
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _colour = "0000a0";
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
        private Srf_treatment_type _created_by;
		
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
    }
}
