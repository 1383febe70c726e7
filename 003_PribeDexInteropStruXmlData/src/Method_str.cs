namespace PribeDex.Interop.StruXml.Data
{    
        [System.SerializableAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
        [System.Xml.Serialization.XmlTypeAttribute("method_str", Namespace="urn:pribedex")]
        public enum Method_str
        {        
            [System.Xml.Serialization.XmlEnumAttribute("factorless")]
            Factorless,        
            Gamma_P,        
            Gamma_P_Accidental,
    }
}
