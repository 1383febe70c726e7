using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType("topbottom_value", Namespace = "urn:pribedex")]
    public class Topbottom_value : Point_type_3d
    {
        [XmlAttribute("top_val")]
        public double Top_val { get; set; }

        [XmlAttribute("bottom_val")]
        public double Bottom_val { get; set; }
    }
}
