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
    [System.Xml.Serialization.XmlTypeAttribute("EC_G2_unique_spectra_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EC_G2_unique_spectra_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<EC_G2_spectra_record_type> _record;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("record")]
        public List<EC_G2_spectra_record_type> Record {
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

        [System.Xml.Serialization.XmlAttributeAttribute("start_Sr")]
        public double Start_Sr {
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

        public EC_G2_unique_spectra_type()
        {
            this._record = new List<EC_G2_spectra_record_type>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("EC_G2_spectra_record_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EC_G2_spectra_record_type
    {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlAttributeAttribute("T")]
        public double T
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Sr")]
        public double Sr
        {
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

        public EC_G2_spectra_record_type()
        {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("EC_G2_seismic_load_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EC_G2_seismic_load_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Bridge_pier_type> _bridge_pier;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("standard_spectrum")]
        public EC_G2_seismic_load_typeStandard_spectrum Standard_spectrum {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("unique_spectrum")]
        public EC_G2_seismic_load_typeUnique_spectrum Unique_spectrum {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("bridge_pier")]
        public List<Bridge_pier_type> Bridge_pier {
            get {
                return this._bridge_pier;
            }
            set {
                this._bridge_pier = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Bridge_pierSpecified
        {
            get
            {
                return Bridge_pier != null && Bridge_pier.Count > 0;
            }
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

        [System.Xml.Serialization.XmlAttributeAttribute("structure_type")]
        public Seismic_structure_type Structure_type {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("xi")]
        public double Xi {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("qR")]
        public double QR {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("qS")]
        public double QS {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("qD")]
        public double QD {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("qv")]
        public double Qv {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("qdisp")]
        public double Qdisp {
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

        public EC_G2_seismic_load_type() {
            this._bridge_pier = new List<Bridge_pier_type>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("EC_G2_seismic_load_typeUnique_spectrum", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EC_G2_seismic_load_typeUnique_spectrum {
        [System.Xml.Serialization.XmlElementAttribute("horizontal")]
        public EC_G2_unique_spectra_type Horizontal {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("vertical")]
        public EC_G2_unique_spectra_type Vertical {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("EC_G2_seismic_load_typeStandard_spectrum", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EC_G2_seismic_load_typeStandard_spectrum {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("horizontal")]
        public EC_G2_horizontal_spectra_type Horizontal {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("vertical")]
        public EC_G2_vertical_spectra_type Vertical {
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

        public EC_G2_seismic_load_typeStandard_spectrum() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("bridge_pier_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Bridge_pier_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<string> _elements;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("elements")]
        public List<string> Elements {
            get {
                return this._elements;
            }
            set {
                this._elements = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("colour")]
        public string Colour {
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

        public Bridge_pier_type()
        {
            this._elements = new List<string>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }
}
