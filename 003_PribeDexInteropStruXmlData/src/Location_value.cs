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
    [XmlType("location_value", Namespace = "urn:pribedex")]
    public class Location_value : Point_type_3d
    {
        [XmlAttribute("val")]
        public double Val { get; set; }
    }
}
