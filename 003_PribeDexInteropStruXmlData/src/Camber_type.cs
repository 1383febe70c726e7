using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [GeneratedCode("XmlSchemaClassGenerator", "2.1.1162.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType("camber_type", Namespace = "urn:pribedex")]
    public class Camber_type
    {
        [XmlAttribute("force")]
        public double Force { get; set; }

        [XmlAttribute("e")]
        public double E { get; set; }

        [XmlIgnore]
        private List<XmlAttribute> _anyAttribute;

        public Camber_type()
        {
            _anyAttribute = new List<XmlAttribute>();
        }

        [XmlAnyAttribute]
        public List<XmlAttribute> AnyAttribute
        {
            get => _anyAttribute;
            set => _anyAttribute = value;
        }

        [XmlIgnore]
        public bool AnyAttributeSpecified => AnyAttribute != null && 0 != AnyAttribute.Count;
    }
}
