namespace PribeDex.Interop.StruXml.Data
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("method_ss", Namespace = "urn:pribedex")]
    public enum Method_ss
    {
        [System.Xml.Serialization.XmlEnumAttribute("mandatory")]
        Mandatory,
        [System.Xml.Serialization.XmlEnumAttribute("optional")]
        Optional,
        [System.Xml.Serialization.XmlEnumAttribute("deactivated")]
        Deactivated,
    }
}
