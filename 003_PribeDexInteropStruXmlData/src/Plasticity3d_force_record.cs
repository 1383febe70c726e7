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
    [XmlType("plasticity3d_force_record", Namespace = "urn:pribedex")]
    [XmlInclude(typeof(Plasticity3d_record))]
    public class Plasticity3d_force_record
    {
        [XmlIgnore] private List<XmlAttribute> _anyAttribute;

        public Plasticity3d_force_record()
        {
            _anyAttribute = new List<XmlAttribute>();
        }

        [XmlAttribute("force_x_neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Force_x_negValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Force_x_negValueSpecified { get; set; }

        [XmlIgnore]
        public double? Force_x_neg
        {
            get
            {
                if (Force_x_negValueSpecified) return Force_x_negValue;
                return null;
            }
            set
            {
                Force_x_negValue = value.GetValueOrDefault();
                Force_x_negValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("force_x_pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Force_x_posValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Force_x_posValueSpecified { get; set; }

        [XmlIgnore]
        public double? Force_x_pos
        {
            get
            {
                if (Force_x_posValueSpecified) return Force_x_posValue;
                return null;
            }
            set
            {
                Force_x_posValue = value.GetValueOrDefault();
                Force_x_posValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("force_y_neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Force_y_negValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Force_y_negValueSpecified { get; set; }

        [XmlIgnore]
        public double? Force_y_neg
        {
            get
            {
                if (Force_y_negValueSpecified) return Force_y_negValue;
                return null;
            }
            set
            {
                Force_y_negValue = value.GetValueOrDefault();
                Force_y_negValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("force_y_pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Force_y_posValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Force_y_posValueSpecified { get; set; }

        [XmlIgnore]
        public double? Force_y_pos
        {
            get
            {
                if (Force_y_posValueSpecified) return Force_y_posValue;
                return null;
            }
            set
            {
                Force_y_posValue = value.GetValueOrDefault();
                Force_y_posValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("force_z_neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Force_z_negValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Force_z_negValueSpecified { get; set; }

        [XmlIgnore]
        public double? Force_z_neg
        {
            get
            {
                if (Force_z_negValueSpecified) return Force_z_negValue;
                return null;
            }
            set
            {
                Force_z_negValue = value.GetValueOrDefault();
                Force_z_negValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("force_z_pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Force_z_posValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Force_z_posValueSpecified { get; set; }

        [XmlIgnore]
        public double? Force_z_pos
        {
            get
            {
                if (Force_z_posValueSpecified) return Force_z_posValue;
                return null;
            }
            set
            {
                Force_z_posValue = value.GetValueOrDefault();
                Force_z_posValueSpecified = value.HasValue;
            }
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
