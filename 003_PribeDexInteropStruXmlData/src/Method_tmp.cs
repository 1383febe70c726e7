namespace PribeDex.Interop.StruXml.Data
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("method_tmp", Namespace = "urn:pribedex")]
    public enum Method_tmp
    {
        [System.Xml.Serialization.XmlEnumAttribute("factorless")]
        Factorless,
        Gamma_Q,
        Psi0,
        Psi1,
        Psi2,
        [System.Xml.Serialization.XmlEnumAttribute("Gamma_Q_*_Psi0")]
        Gamma_Q__Psi0,
        [System.Xml.Serialization.XmlEnumAttribute("Gamma_Q_*_Psi1")]
        Gamma_Q__Psi1,
        [System.Xml.Serialization.XmlEnumAttribute("Gamma_Q_*_Psi2")]
        Gamma_Q__Psi2,
    }
}
