namespace PribeDex.Interop.StruXml.Data
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.ComponentModel;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute("Punching_reinforcement_typeBended_bar", AnonymousType=true, Namespace="urn:pribedex")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class Punching_reinforcement_typeBended_bar {
		
        [System.Xml.Serialization.XmlElementAttribute("local_center")]
        public Point_type_3d Local_center {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("wire")]
        public Rf_wire_type Wire {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("tip_sections_length")]
        public double Tip_sections_length {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("middle_sections_length")]
        public double Middle_sections_length {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("height")]
        public double Height {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("angle")]
        public double Angle {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("direction")]
        public Direction_type Direction {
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
		
		public Punching_reinforcement_typeBended_bar() {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
		}
	}
}
