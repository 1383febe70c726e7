namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("stiffness_point_type", Namespace="urn:pribedex")]
    public class Stiffness_point_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElement("rigidity")]
        public Rigidity_data_type0 Rigidity { get; set; }

        [System.Xml.Serialization.XmlElement("rigidity_group")]
        public Rigidity_group_type0 Rigidity_group { get; set; }

        [System.Xml.Serialization.XmlAttribute("surface_support")]
        public string Surface_support { get; set; }

        [System.Xml.Serialization.XmlAttribute("x")]
        public double X { get; set; }

        [System.Xml.Serialization.XmlAttribute("y")]
        public double Y { get; set; }

        [System.Xml.Serialization.XmlAttribute("z")]
        public double Z { get; set; }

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

        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name { get; set; }

        public Stiffness_point_type() {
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
