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
    [System.Xml.Serialization.XmlTypeAttribute("ground_acceleration_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ground_acceleration_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Ga_diagram_type> _diagram;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<Ga_combination_type> _combination;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("diagram")]
        public List<Ga_diagram_type> Diagram {
            get {
                return this._diagram;
            }
            set {
                this._diagram = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("combination")]
        public List<Ga_combination_type> Combination {
            get {
                return this._combination;
            }
            set {
                this._combination = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CombinationSpecified {
            get {
                return ((this.Combination != null) 
                            && (this.Combination.Count != 0));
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

        public Ground_acceleration_type() {
            this._diagram = new List<Ga_diagram_type>();
            this._combination = new List<Ga_combination_type>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ga_direction_record", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ga_direction_record {
        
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

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttribute
        {
            get
            {
                return _anyAttribute;
            }
            set
            {
                _anyAttribute = value;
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

        public Ga_direction_record() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("ga_combination_type", Namespace="urn:pribedex")]
    public class Ga_combination_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlElementAttribute("direction_x")]
        public Ga_direction_record Direction_x {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("direction_y")]
        public Ga_direction_record Direction_y {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("direction_z")]
        public Ga_direction_record Direction_z {
            get;
            set;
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
                return _anyAttribute;
            }
            set
            {
                _anyAttribute = value;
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

        public Ga_combination_type()
        {
            _anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ga_diagram_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Ga_diagram_type {
        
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

        public Ga_diagram_type() {
            this._record = new List<Th_diagram_record>();
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("th_diagram_record", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Th_diagram_record {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlAttributeAttribute("T")]
        public double T {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        public double Value {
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

        public Th_diagram_record() {
            this._anyAttribute = new List<System.Xml.XmlAttribute>();
        }
    }
}
