namespace PribeDex.Interop.StruXml.Data
{    
        [System.SerializableAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
        [System.Xml.Serialization.XmlTypeAttribute("method_per", Namespace="urn:pribedex")]
        public enum Method_per
        {        
            [System.Xml.Serialization.XmlEnumAttribute("factorless")]
            Factorless,        
            Gamma_G_Sup,        
            Gamma_G_Inf,        
            [System.Xml.Serialization.XmlEnumAttribute("Ksi_*_Gamma_G_Sup")]
            Ksi__Gamma_G_Sup,
            Gamma_G_Sup_Accidental,
            Gamma_G_Inf_Accidental,
        }
}
