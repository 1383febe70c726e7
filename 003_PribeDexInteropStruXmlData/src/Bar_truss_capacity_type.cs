namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="truss_limit_type")]
    public class Truss_limit_type {

        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        public double Value {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="simple_truss_capacity_type")]
    public class Simple_truss_capacity_type {

        [System.Xml.Serialization.XmlElementAttribute("limit_force")]
        public Truss_limit_type Limit_force {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="simple_truss_behaviour_type")]
    public class Simple_truss_behaviour_type {

        [System.Xml.Serialization.XmlElementAttribute("elastic")]
        public Empty_type Elastic {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("brittle")]
        public Simple_truss_capacity_type Brittle {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plastic")]
        public Simple_truss_capacity_type Plastic {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="simple_truss_chr_type")]
    public class Simple_truss_chr_type {

        [System.Xml.Serialization.XmlElementAttribute("compression")]
        public Simple_truss_behaviour_type Compression {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("tension")]
        public Simple_truss_behaviour_type Tension {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="truss_capacity_type")]
    public class Truss_capacity_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Truss_limit_type> _limit_force;
        
        public Truss_capacity_type() {
            this._limit_force = new System.Collections.Generic.List<Truss_limit_type>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("limit_force")]
        public System.Collections.Generic.List<Truss_limit_type> Limit_force {
            get {
                return this._limit_force;
            }
            set {
                this._limit_force = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="truss_behaviour_type")]
    public class Truss_behaviour_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Truss_limit_type> _brittle;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Truss_limit_type> _plastic;

        [System.Xml.Serialization.XmlElementAttribute("elastic")]
        public Empty_type Elastic {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("brittle")]
        [System.Xml.Serialization.XmlArrayItemAttribute("limit_force", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Truss_limit_type> Brittle {
            get {
                return this._brittle;
            }
            set {
                this._brittle = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BrittleSpecified {
            get {
                return ((this.Brittle != null) 
                            && (0 != this.Brittle.Count));
            }
        }
        
        public Truss_behaviour_type() {
            this._brittle = new System.Collections.Generic.List<Truss_limit_type>();
            this._plastic = new System.Collections.Generic.List<Truss_limit_type>();
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("plastic")]
        [System.Xml.Serialization.XmlArrayItemAttribute("limit_force", Namespace="urn:pribedex")]
        public System.Collections.Generic.List<Truss_limit_type> Plastic {
            get {
                return this._plastic;
            }
            set {
                this._plastic = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlasticSpecified {
            get {
                return ((this.Plastic != null) 
                            && (0 != this.Plastic.Count));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="truss_chr_type")]
    public class Truss_chr_type {

        [System.Xml.Serialization.XmlElementAttribute("compression")]
        public Truss_behaviour_type Compression {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("tension")]
        public Truss_behaviour_type Tension {
            get;
            set;
        }
    }
}
