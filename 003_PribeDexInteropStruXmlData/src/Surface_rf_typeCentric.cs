namespace PribeDex.Interop.StruXml.Data
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.ComponentModel;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute("Surface_rf_typeCentric", AnonymousType=true, Namespace="urn:pribedex")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class Surface_rf_typeCentric {

		public Surface_rf_typeCentric() {
			this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
		}
	
        [System.Xml.Serialization.XmlElementAttribute("radial")]
        public Surface_rf_typeCentricRadial Radial {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("tangential")]
        public Surface_rf_typeCentricTangential Tangential {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("face")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Sf_rc_face FaceValue {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool FaceValueSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<Sf_rc_face> Face {
            get {
                if ((this.FaceValueSpecified == true)) {
                    return new System.Nullable<Sf_rc_face>(this.FaceValue);
                }
                else {
                    return null;
                }
            }
            set {
                this.FaceValue = value.GetValueOrDefault();
                this.FaceValueSpecified = (value != null);
            }
        }
        [DefaultValue(0.02)]
        [System.Xml.Serialization.XmlAttributeAttribute("cover")]
        public double Cover {
            get {
                return this._cover;
            }
			set {
				this._cover = value;
			}
        }
		
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _cover = 0.02;
		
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
