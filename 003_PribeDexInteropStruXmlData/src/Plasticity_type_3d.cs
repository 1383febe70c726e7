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
    [XmlType("plasticity_type_3d", Namespace = "urn:pribedex")]
    public class Plasticity_type_3d
    {
        [XmlAttribute("x_neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double X_negValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool X_negValueSpecified { get; set; }

        [XmlIgnore]
        public double? X_neg
        {
            get
            {
                if (X_negValueSpecified)
                    return X_negValue;
                return null;
            }
            set
            {
                X_negValue = value.GetValueOrDefault();
                X_negValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("x_pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double X_posValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool X_posValueSpecified { get; set; }

        [XmlIgnore]
        public double? X_pos
        {
            get
            {
                if (X_posValueSpecified)
                    return X_posValue;
                return null;
            }
            set
            {
                X_posValue = value.GetValueOrDefault();
                X_posValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("y_neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Y_negValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Y_negValueSpecified { get; set; }

        [XmlIgnore]
        public double? Y_neg
        {
            get
            {
                if (Y_negValueSpecified)
                    return Y_negValue;
                return null;
            }
            set
            {
                Y_negValue = value.GetValueOrDefault();
                Y_negValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("y_pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Y_posValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Y_posValueSpecified { get; set; }

        [XmlIgnore]
        public double? Y_pos
        {
            get
            {
                if (Y_posValueSpecified)
                    return Y_posValue;
                return null;
            }
            set
            {
                Y_posValue = value.GetValueOrDefault();
                Y_posValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("z_neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Z_negValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Z_negValueSpecified { get; set; }

        [XmlIgnore]
        public double? Z_neg
        {
            get
            {
                if (Z_negValueSpecified)
                    return Z_negValue;
                return null;
            }
            set
            {
                Z_negValue = value.GetValueOrDefault();
                Z_negValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("z_pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Z_posValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Z_posValueSpecified { get; set; }

        [XmlIgnore]
        public double? Z_pos
        {
            get
            {
                if (Z_posValueSpecified)
                    return Z_posValue;
                return null;
            }
            set
            {
                Z_posValue = value.GetValueOrDefault();
                Z_posValueSpecified = value.HasValue;
            }
        }

        [XmlIgnore]
        private List<XmlAttribute> _anyAttribute;

        public Plasticity_type_3d()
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
