namespace PribeDex.Interop.StruXml.Data {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("Support_rigidity_data_typeGroup", Namespace="urn:pribedex", AnonymousType=true)]
    public class Support_rigidity_data_typeGroup {
        [System.Xml.Serialization.XmlElement("local_x")]
        public Point_type_3d Local_x { get; set; }

        [System.Xml.Serialization.XmlElement("local_y")]
        public Point_type_3d Local_y { get; set; }

        [System.Xml.Serialization.XmlElement("mov_x")]
        public Stiff_base_type Mov_x { get; set; }

        [System.Xml.Serialization.XmlElement("rot_x")]
        public Stiff_base_type Rot_x { get; set; }

        [System.Xml.Serialization.XmlElement("mov_y")]
        public Stiff_base_type Mov_y { get; set; }

        [System.Xml.Serialization.XmlElement("rot_y")]
        public Stiff_base_type Rot_y { get; set; }

        [System.Xml.Serialization.XmlElement("mov_z")]
        public Stiff_base_type Mov_z { get; set; }

        [System.Xml.Serialization.XmlElement("rot_z")]
        public Stiff_base_type Rot_z { get; set; }

        [System.Xml.Serialization.XmlElement("plastic_limit_forces")]
        public Plasticity_type_3d Plastic_limit_forces { get; set; }

        [System.Xml.Serialization.XmlElement("plastic_limit_moments")]
        public Plasticity_type_3d Plastic_limit_moments { get; set; }

        [System.Xml.Serialization.XmlElement("rigidity")]
        public Rigidity_data_type2 Rigidity { get; set; }

        [System.Xml.Serialization.XmlElement("predefined_rigidity")]
        public Reference_type Predefined_rigidity { get; set; }

        [System.Xml.Serialization.XmlElement("rigidity_group")]
        public Rigidity_group_type2 Rigidity_group { get; set; }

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
        private bool _seven_degrees_of_freedom;

        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttribute("seven_degrees_of_freedom")]
        public bool Seven_degrees_of_freedom {
            get {
                return this._seven_degrees_of_freedom;
            }
            set {
                this._seven_degrees_of_freedom = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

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
                if (AnyAttribute == null)
                    return false;
                return AnyAttribute.Count != 0;
            }
        }

        public Support_rigidity_data_typeGroup() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType("Support_rigidity_data_typeWarping", Namespace="urn:pribedex", AnonymousType=true)]
    public class Support_rigidity_data_typeWarping {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<double> _wx;

        [System.Xml.Serialization.XmlAttribute("Wx")]
        public System.Collections.Generic.List<double> Wx {
            get {
                return this._wx;
            }
            set {
                this._wx = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Support_rigidity_data_typeWarping() {
            this._wx = new System.Collections.Generic.List<double>();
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
