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
    [XmlType("phe_type", Namespace = "urn:pribedex")]
    public class Phe_type
    {
        [XmlIgnore] private bool _shrink;

        [XmlIgnore] private List<XmlAttribute> _anyAttribute;

        public Phe_type()
        {
            _anyAttribute = new List<XmlAttribute>();
        }

        [XmlAttribute("offset")]
        public double Offset { get; set; }

        [XmlAttribute("shrink")]
        [DefaultValue(false)]
        public bool Shrink
        {
            get => _shrink;
            set => _shrink = value;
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
