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
    [System.Xml.Serialization.XmlTypeAttribute("ef_combination_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ef_combination_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Ef_lcase_record> _record;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("record")]
        public List<Ef_lcase_record> Record {
            get {
                return this._record;
            }
            set {
                this._record = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("dt")]
        public double Dt {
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

        public Ef_combination_type() {
            this._record = new List<Ef_lcase_record>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ef_lcase_record", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ef_lcase_record {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlAttributeAttribute("factor")]
        public double Factor {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("diagram")]
        public string Diagram {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("load_case")]
        public string Load_case {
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

        public Ef_lcase_record() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ef_diagram_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ef_diagram_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Th_diagram_record> _record;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("record")]
        public List<Th_diagram_record> Record {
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

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("direction")]
        public Direction_2d_type Direction {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("start_value")]
        public double Start_value {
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

        public Ef_diagram_type() {
            this._record = new List<Th_diagram_record>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }
}
