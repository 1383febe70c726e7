namespace PribeDex.Interop.StruXml.Data
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.ComponentModel;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute("Punching_reinforcement_typeOpen_stirrups", AnonymousType=true, Namespace="urn:pribedex")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class Punching_reinforcement_typeOpen_stirrups {

		public Punching_reinforcement_typeOpen_stirrups() {
			this.Region = new Region_type();
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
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

        [System.Xml.Serialization.XmlAttributeAttribute("width")]
        public double Width {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("length")]
        public double Length {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("height")]
        public double Height {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("distance_x")]
        public double Distance_x {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("distance_y")]
        public double Distance_y {
            get;
            set;
        }

        [DefaultValue(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("c_v_auto_calculation")]
        public bool C_v_auto_calculation {
            get {
                return this._c_v_auto_calculation;
            }
            set {
                this._c_v_auto_calculation = value;
            }
        }
		
        [DefaultValue(0.0)]
        [System.Xml.Serialization.XmlAttributeAttribute("c_v")]
        public double C_v {
            get {
                return this._c_v;
            }
			set {
				this._c_v = value;
			}
        }
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _c_v_auto_calculation = true;
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _c_v;
		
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
