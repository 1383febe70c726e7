namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("surface_load_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Surface_load_type : Caseless_surface_load_resultant_type {
        
        [System.Xml.Serialization.XmlAttributeAttribute("load_case")]
        public string Load_case {
            get;
            set;
        }
    }
}
