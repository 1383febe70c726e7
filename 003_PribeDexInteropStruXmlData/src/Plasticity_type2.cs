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
    [XmlType("plasticity_type2", Namespace = "urn:pribedex")]
    public class Plasticity_type2
    {
        [XmlAttribute("neg")]
        public double Neg { get; set; }

        [XmlAttribute("pos")]
        public double Pos { get; set; }

        [XmlIgnore]
        private List<XmlAttribute> _anyAttribute;

        public Plasticity_type2()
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
