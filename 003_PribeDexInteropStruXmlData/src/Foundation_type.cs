namespace PribeDex.Interop.StruXml.Data
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("foundation_type", Namespace="urn:pribedex")]
    public class Foundation_type {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Ptfoundation_type> _isolated_foundation;

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Lnfoundation_type> _wall_foundation;

        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Sffoundation_type> _foundation_slab;
        
        [System.Xml.Serialization.XmlElementAttribute("isolated_foundation")]
        public System.Collections.Generic.List<Ptfoundation_type> Isolated_foundation {
            get {
                return this._isolated_foundation;
            }
            set {
                this._isolated_foundation = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Isolated_foundationSpecified {
            get {
                return (((this._isolated_foundation != null) 
                            && (this._isolated_foundation.Count != 0)));
            }
        }
        
        public Foundation_type() {
            this._isolated_foundation = new System.Collections.Generic.List<Ptfoundation_type>();
            this._wall_foundation = new System.Collections.Generic.List<Lnfoundation_type>();
            this._foundation_slab = new System.Collections.Generic.List<Sffoundation_type>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wall_foundation")]
        public System.Collections.Generic.List<Lnfoundation_type> Wall_foundation {
            get {
                return this._wall_foundation;
            }
            set {
                this._wall_foundation = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Wall_foundationSpecified {
            get {
                return (((this._wall_foundation != null) 
                            && (this._wall_foundation.Count != 0)));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("foundation_slab")]
        public System.Collections.Generic.List<Sffoundation_type> Foundation_slab {
            get {
                return this._foundation_slab;
            }
            set {
                this._foundation_slab = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Foundation_slabSpecified {
            get {
                return (((this._foundation_slab != null) 
                            && (this._foundation_slab.Count != 0)));
            }
        }
    }
}
