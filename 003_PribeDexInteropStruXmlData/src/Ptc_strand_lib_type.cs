namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("ptc_strand_lib_type", Namespace="urn:pribedex")]
    public class Ptc_strand_lib_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElement("ptc_strand_data")]
        public Ptc_strand_lib_typePtc_strand_data Ptc_strand_data { get; set; }
        
        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttribute("guid")]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change { get; set; }
        
        [System.Xml.Serialization.XmlAttribute("action")]
        public Modification_type Action { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        private string _hash_order_id = "-1";
        
        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }
        
        public Ptc_strand_lib_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                if ((this.AnyAttribute == null)) {
                return false;
                }
                return (this.AnyAttribute.Count != 0);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("Ptc_strand_lib_typePtc_strand_data", Namespace="urn:pribedex", AnonymousType=true)]
    public class Ptc_strand_lib_typePtc_strand_data {
        [System.Xml.Serialization.XmlAttribute("f_pk")]
        public double F_pk { get; set; }

        [System.Xml.Serialization.XmlAttribute("f_p01k")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double F_p01kValue { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool F_p01kValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnore()]
        public double? F_p01k
        {
            get
            {
                if (this.F_p01kValueSpecified)
                {
                    return this.F_p01kValue;
                }
                return null;
            }
            set
            {
                this.F_p01kValue = value.GetValueOrDefault();
                this.F_p01kValueSpecified = value != null;
            }
        }
        
        [System.Xml.Serialization.XmlAttribute("A_p")]
        public double A_p { get; set; }
        
        [System.Xml.Serialization.XmlAttribute("E_p")]
        public double E_p { get; set; }
        
        [System.Xml.Serialization.XmlAttribute("density")]
        public double Density { get; set; }
        
        [System.Xml.Serialization.XmlAttribute("relaxation_class")]
        public int Relaxation_class { get; set; }
        
        [System.Xml.Serialization.XmlAttribute("Rho_1000")]
        public double Rho_1000 { get; set; }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Ptc_strand_lib_typePtc_strand_data() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyAttributeSpecified {
            get {
                if ((this.AnyAttribute == null)) {
                    return false;
                }
                return (this.AnyAttribute.Count != 0);
            }
        }
    }
}
