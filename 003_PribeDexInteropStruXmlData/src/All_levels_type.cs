namespace PribeDex.Interop.StruXml.Data {
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("all_levels_type", Namespace="urn:pribedex")]
    public class All_levels_type {
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<string> _strata_top_levels;
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<string> _water_levels;
        
        [System.Xml.Serialization.XmlElementAttribute("strata_top_levels")]
        public System.Collections.Generic.List<string> Strata_top_levels {
            get {
                return this._strata_top_levels;
            }
            set {
                this._strata_top_levels = value;
            }
        }
        
        public All_levels_type() {
            this._strata_top_levels = new System.Collections.Generic.List<string>();
            this._water_levels = new System.Collections.Generic.List<string>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("water_levels")]
        public System.Collections.Generic.List<string> Water_levels {
            get {
                return this._water_levels;
            }
            set {
                this._water_levels = value;
            }
        }
    }
}
