using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("seismic_load_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Seismic_load_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("common_standard_spectra")]
        public Seismic_load_typeCommon_standard_spectra Common_standard_spectra {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ec040_standard_spectra")]
        public Seismic_load_typeEc040_standard_spectra Ec040_standard_spectra {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("unique_spectra")]
        public Seismic_load_typeUnique_spectra Unique_spectra {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("xi")]
        public double Xi {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("qd")]
        public double Qd {
            get;
            set;
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute("building_structure")]
        public bool Building_structure {
            get {
                return this._building_structure;
            }
            set {
                this._building_structure = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(1D)]
        [System.Xml.Serialization.XmlAttributeAttribute("Gamma_Ie")]
        public double Gamma_Ie {
            get {
                return this._gamma_Ie;
            }
            set {
                this._gamma_Ie = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return this._anyAttribute;
            }
            set
            {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified
        {
            get
            {
                return AnyAttribute != null && AnyAttribute.Count > 0;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool _building_structure;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _gamma_Ie;

        public Seismic_load_type() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
            this._building_structure = true;
            this._gamma_Ie = 1D;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Seismic_load_typeCommon_standard_spectra", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Seismic_load_typeCommon_standard_spectra {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Seismic_ground_type _ground;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("horizontal")]
        public Standard_spectra_type Horizontal {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("vertical")]
        public Standard_spectra_type Vertical {
            get;
            set;
        }

        [System.ComponentModel.DefaultValueAttribute(Seismic_ground_type.A)]
        [System.Xml.Serialization.XmlAttributeAttribute("ground")]
        public Seismic_ground_type Ground {
            get {
                return this._ground;
            }
            set {
                this._ground = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return this._anyAttribute;
            }
            set
            {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified
        {
            get
            {
                return AnyAttribute != null && AnyAttribute.Count > 0;
            }
        }

        public Seismic_load_typeCommon_standard_spectra() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Seismic_load_typeEc040_standard_spectra", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Seismic_load_typeEc040_standard_spectra {
        [System.Xml.Serialization.XmlElementAttribute("horizontal")]
        public Ec040_standard_spectra_type Horizontal {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Seismic_load_typeUnique_spectra", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Seismic_load_typeUnique_spectra {
        [System.Xml.Serialization.XmlElementAttribute("horizontal")]
        public Unique_spectra_type Horizontal {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("vertical")]
        public Unique_spectra_type Vertical {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("unique_spectra_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Unique_spectra_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Spectra_record_type> _record;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("record")]
        public List<Spectra_record_type> Record {
            get {
                return this._record;
            }
            set {
                this._record = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordSpecified
        {
            get
            {
                return Record != null && Record.Count > 0;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("start_Sd")]
        public double Start_Sd {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return this._anyAttribute;
            }
            set
            {
                this._anyAttribute = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified
        {
            get
            {
                return AnyAttribute != null && AnyAttribute.Count > 0;
            }
        }

        public Unique_spectra_type()
        {
            this._record = new List<Spectra_record_type>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }
}
