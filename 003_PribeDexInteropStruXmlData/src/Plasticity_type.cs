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
    [XmlType("plasticity_type", Namespace = "urn:pribedex")]
    public class Plasticity_type
    {
        [XmlAttribute("neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double NegValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool NegValueSpecified { get; set; }

        [XmlIgnore]
        public double? Neg
        {
            get
            {
                if (NegValueSpecified)
                    return NegValue;
                return null;
            }
            set
            {
                NegValue = value.GetValueOrDefault();
                NegValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double PosValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool PosValueSpecified { get; set; }

        [XmlIgnore]
        public double? Pos
        {
            get
            {
                if (PosValueSpecified)
                    return PosValue;
                return null;
            }
            set
            {
                PosValue = value.GetValueOrDefault();
                PosValueSpecified = value.HasValue;
            }
        }

        [XmlIgnore]
        private List<XmlAttribute> _anyAttribute;

        public Plasticity_type()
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
