namespace PribeDex.Interop.StruXml.Data
{
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("sffoundation_type", Namespace="urn:pribedex")]
    public partial class Sffoundation_type {
        
        private string _hash_order_idField = "-1";
        
        private string _nameField = "F";
        
        private double _bedding_modulusField = 10000;
        
        private Slabfoundationsystems_type _analythical_systemField = Slabfoundationsystems_type.Surface_support_group;
        
        private uint _fillmodeField = 1;
        
        private uint _fillcolorField = 0;
        
        private int _stageField = 1;
        
        private string _end_stageField = "last_stage";
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttributeField;
        
        public Sffoundation_type() {
            this._anyAttributeField = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("slab_part")]
        public Slab_part_type Slab_part {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("referable_parts")]
        public Sffoundation_ref_type Referable_parts {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("insulation")]
        public Foundation_insulation_type Insulation {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_idField;
            }
            set {
                this._hash_order_idField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("F")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this._nameField;
            }
            set {
                this._nameField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(10000D)]
        [System.Xml.Serialization.XmlAttributeAttribute("bedding_modulus")]
        public double Bedding_modulus {
            get {
                return this._bedding_modulusField;
            }
            set {
                this._bedding_modulusField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(Slabfoundationsystems_type.Surface_support_group)]
        [System.Xml.Serialization.XmlAttributeAttribute("analythical_system")]
        public Slabfoundationsystems_type Analythical_system {
            get {
                return this._analythical_systemField;
            }
            set {
                this._analythical_systemField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(1L)]
        [System.Xml.Serialization.XmlAttributeAttribute("fillmode")]
        public uint Fillmode {
            get {
                return this._fillmodeField;
            }
            set {
                this._fillmodeField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0L)]
        [System.Xml.Serialization.XmlAttributeAttribute("fillcolor")]
        public uint Fillcolor {
            get {
                return this._fillcolorField;
            }
            set {
                this._fillcolorField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("bedding_modulus_x")]
        public double Bedding_modulus_xValue {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Bedding_modulus_xValueSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Bedding_modulus_x {
            get {
                if (this.Bedding_modulus_xValueSpecified) {
                    return this.Bedding_modulus_xValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.Bedding_modulus_xValue = value.GetValueOrDefault();
                this.Bedding_modulus_xValueSpecified = value.HasValue;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("bedding_modulus_y")]
        public double Bedding_modulus_yValue {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Bedding_modulus_yValueSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Bedding_modulus_y {
            get {
                if (this.Bedding_modulus_yValueSpecified) {
                    return this.Bedding_modulus_yValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.Bedding_modulus_yValue = value.GetValueOrDefault();
                this.Bedding_modulus_yValueSpecified = value.HasValue;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(1)]
        [System.Xml.Serialization.XmlAttributeAttribute("stage")]
        public int Stage {
            get {
                return this._stageField;
            }
            set {
                this._stageField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        [System.Xml.Serialization.XmlAttributeAttribute("end_stage")]
        public string End_stage {
            get {
                return this._end_stageField;
            }
            set {
                this._end_stageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttributeField;
            }
            set {
                this._anyAttributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
}
