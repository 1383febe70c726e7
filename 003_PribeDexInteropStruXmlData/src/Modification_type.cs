namespace PribeDex.Interop.StruXml.Data
{    
        [System.SerializableAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
        [System.Xml.Serialization.XmlTypeAttribute("modification_type", Namespace="urn:pribedex")]
        public enum Modification_type
        {        
            [System.Xml.Serialization.XmlEnumAttribute("added")]
            Added,        
            [System.Xml.Serialization.XmlEnumAttribute("modified")]
            Modified,    
    }
}
