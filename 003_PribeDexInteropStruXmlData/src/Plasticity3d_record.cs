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
    [XmlType("plasticity3d_record", Namespace = "urn:pribedex")]
    public class Plasticity3d_record : Plasticity3d_force_record
    {
        [XmlAttribute("moment_x_neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Moment_x_negValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Moment_x_negValueSpecified { get; set; }

        [XmlIgnore]
        public double? Moment_x_neg
        {
            get
            {
                if (Moment_x_negValueSpecified) return Moment_x_negValue;
                return null;
            }
            set
            {
                Moment_x_negValue = value.GetValueOrDefault();
                Moment_x_negValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("moment_x_pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Moment_x_posValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Moment_x_posValueSpecified { get; set; }

        [XmlIgnore]
        public double? Moment_x_pos
        {
            get
            {
                if (Moment_x_posValueSpecified) return Moment_x_posValue;
                return null;
            }
            set
            {
                Moment_x_posValue = value.GetValueOrDefault();
                Moment_x_posValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("moment_y_neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Moment_y_negValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Moment_y_negValueSpecified { get; set; }

        [XmlIgnore]
        public double? Moment_y_neg
        {
            get
            {
                if (Moment_y_negValueSpecified) return Moment_y_negValue;
                return null;
            }
            set
            {
                Moment_y_negValue = value.GetValueOrDefault();
                Moment_y_negValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("moment_y_pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Moment_y_posValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Moment_y_posValueSpecified { get; set; }

        [XmlIgnore]
        public double? Moment_y_pos
        {
            get
            {
                if (Moment_y_posValueSpecified) return Moment_y_posValue;
                return null;
            }
            set
            {
                Moment_y_posValue = value.GetValueOrDefault();
                Moment_y_posValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("moment_z_neg")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Moment_z_negValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Moment_z_negValueSpecified { get; set; }

        [XmlIgnore]
        public double? Moment_z_neg
        {
            get
            {
                if (Moment_z_negValueSpecified) return Moment_z_negValue;
                return null;
            }
            set
            {
                Moment_z_negValue = value.GetValueOrDefault();
                Moment_z_negValueSpecified = value.HasValue;
            }
        }

        [XmlAttribute("moment_z_pos")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Moment_z_posValue { get; set; }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Moment_z_posValueSpecified { get; set; }

        [XmlIgnore]
        public double? Moment_z_pos
        {
            get
            {
                if (Moment_z_posValueSpecified) return Moment_z_posValue;
                return null;
            }
            set
            {
                Moment_z_posValue = value.GetValueOrDefault();
                Moment_z_posValueSpecified = value.HasValue;
            }
        }
    }
}
