namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Steel_joint_typeBracing_solution6", Namespace="urn:pribedex", AnonymousType=true)]
    public class Steel_joint_typeBracing_solution6 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connecting_bars")]
        public Sj_3bars_connection_type Connecting_bars {
            get;
            set;
        }
    }
}
