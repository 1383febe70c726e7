namespace PribeDex.Interop.StruXml.Data
{
    using System;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("pile_type", Namespace="urn:pribedex")]
    public class Pile_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Pile_typeLine_support> _line_support;

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("beam")]
        public Piles_beam_type Beam {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("point_support")]
        public Pile_typePoint_support Point_support {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_support")]
        public System.Collections.Generic.List<Pile_typeLine_support> Line_support {
            get {
                return this._line_support;
            }
            set {
                this._line_support = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Line_supportSpecified {
            get {
                return (((this._line_support != null) 
                            && (this._line_support.Count != 0)));
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        private string _hash_order_id = "-1";
        [System.Xml.Serialization.XmlIgnore()]
        private string _name = "PI";
        [System.Xml.Serialization.XmlIgnore()]
        private bool _auto_calculate = true;
        [System.Xml.Serialization.XmlIgnore()]
        private bool _perimeter_by_contour = true;
        [System.Xml.Serialization.XmlIgnore()]
        private int _stage = 1;
        [System.Xml.Serialization.XmlIgnore()]
        private string _end_stage = "last_stage";
        
        public Pile_type() {
            this._line_support = new System.Collections.Generic.List<Pile_typeLine_support>();
            this._anyAttribute = new System.Collections.Generic.List<XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public DateTime Last_change {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("PI")]
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public Piletype_type Type {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("division_length")]
        public double Division_length {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("surface_surcharge")]
        public double Surface_surcharge {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("neutral_level")]
        public double Neutral_level {
            get;
            set;
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("auto_calculate")]
        public bool Auto_calculate {
            get {
                return this._auto_calculate;
            }
            set {
                this._auto_calculate = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("perimeter_by_contour")]
        public bool Perimeter_by_contour {
            get {
                return this._perimeter_by_contour;
            }
            set {
                this._perimeter_by_contour = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(1)]
        [System.Xml.Serialization.XmlAttributeAttribute("stage")]
        public int Stage {
            get {
                return this._stage;
            }
            set {
                this._stage = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        [System.Xml.Serialization.XmlAttributeAttribute("end_stage")]
        public string End_stage {
            get {
                return this._end_stage;
            }
            set {
                this._end_stage = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<XmlAttribute> AnyAttribute {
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
                return (((this._anyAttribute != null) 
                            && (this._anyAttribute.Count != 0)));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Pile_typePoint_support", Namespace="urn:pribedex", AnonymousType=true)]
    public class Pile_typePoint_support {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("rigidity")]
        public Pile_rigidity_group_type1 Rigidity {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rigidity_group")]
        public Pile_rigidity_group_type2 Rigidity_group {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<XmlAttribute> AnyAttribute {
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
                return (((this._anyAttribute != null) 
                            && (this._anyAttribute.Count != 0)));
            }
        }
        
        public Pile_typePoint_support() {
            this._anyAttribute = new System.Collections.Generic.List<XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Pile_typeLine_support", Namespace="urn:pribedex", AnonymousType=true)]
    public class Pile_typeLine_support {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("rigidity")]
        public Rigidity_data_type0 Rigidity {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rigidity_group")]
        public Pile_rigidity_group_type Rigidity_group {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alpha_neg")]
        public double Alpha_neg {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("beta_neg")]
        public double Beta_neg {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<XmlAttribute> AnyAttribute {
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
                return (((this._anyAttribute != null) 
                            && (this._anyAttribute.Count != 0)));
            }
        }
        
        public Pile_typeLine_support() {
            this._anyAttribute = new System.Collections.Generic.List<XmlAttribute>();
        }
    }
}
