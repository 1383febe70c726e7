namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("surface_support_type", Namespace="urn:pribedex")]
    public class Surface_support_type {
        [System.Xml.Serialization.XmlElement("region")]
        public Region_type Region { get; set; }

        [System.Xml.Serialization.XmlElement("mov_x")]
        public Stiff_base_type Mov_x { get; set; }

        [System.Xml.Serialization.XmlElement("mov_y")]
        public Stiff_base_type Mov_y { get; set; }

        [System.Xml.Serialization.XmlElement("mov_z")]
        public Stiff_base_type Mov_z { get; set; }

        [System.Xml.Serialization.XmlElement("plastic_limit_forces")]
        public Plasticity_type_3d Plastic_limit_forces { get; set; }

        [System.Xml.Serialization.XmlElement("rigidity")]
        public Rigidity_data_type1 Rigidity { get; set; }

        [System.Xml.Serialization.XmlElement("predefined_rigidity")]
        public Reference_type Predefined_rigidity { get; set; }

        [System.Xml.Serialization.XmlElement("rigidity_group")]
        public Rigidity_group_type1 Rigidity_group { get; set; }

        [System.Xml.Serialization.XmlElement("local_system")]
        public Opt_localsys_type Local_system { get; set; }

        [System.Xml.Serialization.XmlElement("colouring")]
        public Entity_color Colouring { get; set; }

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
        
        [System.Xml.Serialization.XmlIgnore]
        private string _name = "S";
        
        [System.ComponentModel.DefaultValueAttribute("S")]
        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private Detach_type _detach;
        
        [System.ComponentModel.DefaultValueAttribute(Detach_type.Empty)]
        [System.Xml.Serialization.XmlAttribute("detach")]
        public Detach_type Detach {
            get {
                return this._detach;
            }
            set {
                this._detach = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private int _stage = 1;
        
        [System.ComponentModel.DefaultValueAttribute(1)]
        [System.Xml.Serialization.XmlAttribute("stage")]
        public int Stage {
            get {
                return this._stage;
            }
            set {
                this._stage = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private string _end_stage = "last_stage";
        
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        [System.Xml.Serialization.XmlAttribute("end_stage")]
        public string End_stage {
            get {
                return this._end_stage;
            }
            set {
                this._end_stage = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Surface_support_type() {
            this.Region = new Region_type();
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
