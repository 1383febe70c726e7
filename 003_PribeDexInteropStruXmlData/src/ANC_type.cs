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
    [XmlType("anc_type", Namespace = "urn:pribedex")]
    public class Anc_type
    {
        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("last_change", DataType = "dateTime")]
        public DateTime Last_change { get; set; }

        [XmlAttribute("action")]
        public Modification_type Action { get; set; }

        [XmlIgnore] private string _hash_order_id = "-1";

        [XmlIgnore] private bool _automatically_handled = true;

        [XmlIgnore] private List<XmlAttribute> _anyAttribute;

        public Anc_type()
        {
            _anyAttribute = new List<XmlAttribute>();
        }

        [XmlAttribute("hash_order_id")]
        [DefaultValue("-1")]
        public string Hash_order_id
        {
            get => _hash_order_id;
            set => _hash_order_id = value;
        }

        [XmlAttribute("r")]
        public double R { get; set; }

        [XmlAttribute("calculated_automatically")]
        public bool Calculated_automatically { get; set; }

        [XmlAttribute("length")]
        public double Length { get; set; }

        [XmlAttribute("automatically_handled")]
        [DefaultValue(true)]
        public bool Automatically_handled
        {
            get => _automatically_handled;
            set => _automatically_handled = value;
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
