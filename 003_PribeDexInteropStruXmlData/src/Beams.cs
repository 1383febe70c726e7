namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="apex_type")]
    public class Apex_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Apex_buckling_type> _buckling_data;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _rounded_edge;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        public Apex_type() {
            this._buckling_data = new System.Collections.Generic.List<Apex_buckling_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("center")]
        public Point_type_3d Center {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("intersection_point")]
        public Point_type_3d Intersection_point {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("buckling_data")]
        public System.Collections.Generic.List<Apex_buckling_type> Buckling_data {
            get {
                return this._buckling_data;
            }
            set {
                this._buckling_data = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("r")]
        public double R {
            get;
            set;
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("rounded_edge")]
        public bool Rounded_edge {
            get {
                return this._rounded_edge;
            }
            set {
                this._rounded_edge = value;
            }
        }
        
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="bar_type")]
    public class Bar_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Bar_part_type> _bar_part;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Apex_type> _apex;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlElement> _any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Shell_model_type _shell_model;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _compressions_plasticity;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _tensions_plasticity;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        public Bar_type() {
            this._bar_part = new System.Collections.Generic.List<Bar_part_type>();
            this._apex = new System.Collections.Generic.List<Apex_type>();
            this._any = new System.Collections.Generic.List<System.Xml.XmlElement>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bar_part")]
        public System.Collections.Generic.List<Bar_part_type> Bar_part {
            get {
                return this._bar_part;
            }
            set {
                this._bar_part = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Bar_partSpecified {
            get {
                return ((this.Bar_part != null) 
                            && (0 != this.Bar_part.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("apex")]
        public System.Collections.Generic.List<Apex_type> Apex {
            get {
                return this._apex;
            }
            set {
                this._apex = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApexSpecified {
            get {
                return ((this.Apex != null) 
                            && (0 != this.Apex.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("truss_behaviour")]
        public Truss_chr_type Truss_behaviour {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("eccentricity")]
        public Truss_eccentricity_type Eccentricity {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("end")]
        public Empty_type End {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlElement> Any {
            get {
                return this._any;
            }
            set {
                this._any = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get {
                return ((this.Any != null) 
                            && (0 != this.Any.Count));
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";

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
        
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public Beamtype Type {
            get;
            set;
        }
        
        [System.ComponentModel.DefaultValueAttribute(Shell_model_type.None)]
        [System.Xml.Serialization.XmlAttributeAttribute("shell_model")]
        public Shell_model_type Shell_model {
            get {
                return this._shell_model;
            }
            set {
                this._shell_model = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int _stage = 1;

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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _end_stage = "last_stage";
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("maxforce")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double MaxforceValue {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool MaxforceValueSpecified {
            get; set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Maxforce {
            get {
                if ((this.MaxforceValueSpecified == true)) {
                    return this.MaxforceValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.MaxforceValue = value.GetValueOrDefault();
                this.MaxforceValueSpecified = (value != null);
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("compressions_plasticity")]
        public bool Compressions_plasticity {
            get {
                return this._compressions_plasticity;
            }
            set {
                this._compressions_plasticity = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("tension")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double TensionValue {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool TensionValueSpecified {
            get; set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Tension {
            get {
                if ((this.TensionValueSpecified == true)) {
                    return this.TensionValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.TensionValue = value.GetValueOrDefault();
                this.TensionValueSpecified = (value != null);
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("tensions_plasticity")]
        public bool Tensions_plasticity {
            get {
                return this._tensions_plasticity;
            }
            set {
                this._tensions_plasticity = value;
            }
        }
        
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="hidden_bar_type")]
    public class Hidden_bar_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Buckling_record> _buckling_data;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlElement> _any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _axis_in_longer_side = true;
        
        public Hidden_bar_type() {
            this._buckling_data = new System.Collections.Generic.List<Buckling_record>();
            this._any = new System.Collections.Generic.List<System.Xml.XmlElement>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rectangle")]
        public Rectangle_type Rectangle {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("start")]
        public Point_type_3d Start {
            get;
            set;
        }

        [System.Xml.Serialization.XmlArrayAttribute("buckling_data")]
        [System.Xml.Serialization.XmlArrayItemAttribute("buckling_length", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Buckling_record> Buckling_data {
            get {
                return this._buckling_data;
            }
            set {
                this._buckling_data = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Buckling_dataSpecified {
            get {
                return ((this.Buckling_data != null) 
                            && (0 != this.Buckling_data.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("end")]
        public Empty_type End {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlElement> Any {
            get {
                return this._any;
            }
            set {
                this._any = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get {
                return ((this.Any != null) 
                            && (0 != this.Any.Count));
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";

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
        
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("base_shell")]
        public string Base_shell {
            get;
            set;
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("axis_in_longer_side")]
        public bool Axis_in_longer_side {
            get {
                return this._axis_in_longer_side;
            }
            set {
                this._axis_in_longer_side = value;
            }
        }
        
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="stiffness_matrix_2_type")]
    public class Stiffness_matrix_2_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAttributeAttribute("xz")]
        public double Xz {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("yz")]
        public double Yz {
            get;
            set;
        }
        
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Stiffness_matrix_2_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="stiffness_matrix_4_type")]
    public class Stiffness_matrix_4_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlAttributeAttribute("xx")]
        public double Xx {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("xy")]
        public double Xy {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("yy")]
        public double Yy {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("gxy")]
        public double Gxy {
            get;
            set;
        }
        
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
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Stiffness_matrix_4_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
}
