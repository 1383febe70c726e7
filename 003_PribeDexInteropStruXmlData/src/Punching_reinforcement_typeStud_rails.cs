namespace PribeDex.Interop.StruXml.Data
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.ComponentModel;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute("Punching_reinforcement_typeStud_rails", AnonymousType=true, Namespace="urn:pribedex")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class Punching_reinforcement_typeStud_rails {

		public Punching_reinforcement_typeStud_rails() {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
		}
	
        [System.Xml.Serialization.XmlElementAttribute("general_product")]
        public Punching_reinforcement_typeStud_railsGeneral_product General_product {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("peikko_psb_product")]
        public Punching_reinforcement_typeStud_railsPeikko_psb_product Peikko_psb_product {
            get;
            set;
        }

        [DefaultValue(Studrail_patterns.Semiorthogonal)]
        [System.Xml.Serialization.XmlAttributeAttribute("pattern")]
        public Studrail_patterns Pattern {
            get {
                return this._pattern;
            }
			set {
				this._pattern = value;
			}
        }

        [DefaultValue(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("auto_set_s0-s2")]
        public bool Auto_set_s0s2 {
            get {
                return this._auto_set_s0s2;
            }
			set {
				this._auto_set_s0s2 = value;
			}
        }

        [DefaultValue(0.075)]
        [System.Xml.Serialization.XmlAttributeAttribute("s0")]
        public double S0 {
            get {
                return this._s0;
            }
			set {
				this._s0 = value;
			}
        }

        [DefaultValue(0.15)]
        [System.Xml.Serialization.XmlAttributeAttribute("s1")]
        public double S1 {
            get {
                return this._s1;
            }
			set {
				this._s1 = value;
			}
        }

        [DefaultValue(0.15)]
        [System.Xml.Serialization.XmlAttributeAttribute("s2")]
        public double S2 {
            get {
                return this._s2;
            }
			set {
				this._s2 = value;
			}
        }

        [DefaultValue(((byte)(12)))]
        [System.Xml.Serialization.XmlAttributeAttribute("rails_on_circle")]
        public byte Rails_on_circle {
            get {
                return this._rails_on_circle;
            }
			set {
				this._rails_on_circle = value;
			}
        }

        [DefaultValue(((byte)(3)))]
        [System.Xml.Serialization.XmlAttributeAttribute("studs_on_rail")]
        public byte Studs_on_rail {
            get {
                return this._studs_on_rail;
            }
			set {
				this._studs_on_rail = value;
			}
        }

        [System.Xml.Serialization.XmlAttributeAttribute("height")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double HeightValue {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HeightValueSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<double> Height {
            get {
                if ((this.HeightValueSpecified == true)) {
                    return new System.Nullable<double>(this.HeightValue);
                }
                else {
                    return null;
                }
            }
            set {
                this.HeightValue = value.GetValueOrDefault();
                this.HeightValueSpecified = (value != null);
            }
        }

        [DefaultValue(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("use_minimal_elements")]
        public bool Use_minimal_elements {
            get {
                return this._use_minimal_elements;
            }
			set {
				this._use_minimal_elements = value;
			}
        }
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Studrail_patterns _pattern = Studrail_patterns.Semiorthogonal;
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _auto_set_s0s2;
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _s0 = 0.075;
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _s1 = 0.15;
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _s2 = 0.15;
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private byte _rails_on_circle = 12;
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private byte _studs_on_rail = 3;
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _use_minimal_elements = true;
		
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
