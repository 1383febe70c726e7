namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("caseless_surface_load_resultant_type", Namespace="urn:pribedex")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Surface_load_type))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Caseless_surface_load_resultant_type {
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public Point_type_3d Direction {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Location_value> _load;
        [System.Xml.Serialization.XmlElementAttribute("load")]
        public System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Location_value> Load {
            get {
                return this._load;
            }
            set {
                this._load = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool LoadSpecified {
            get {
                return (Load!=null) 
                    && (Load.Count!=0);
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Resultant_type> _resultant;
        [System.Xml.Serialization.XmlElementAttribute("resultant")]
        public System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Resultant_type> Resultant {
            get {
                return this._resultant;
            }
            set {
                this._resultant = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool ResultantSpecified {
            get {
                return (Resultant!=null) 
                    && (Resultant.Count!=0);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("colouring")]
        public Entity_color Colouring {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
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
        
        [System.Xml.Serialization.XmlIgnore]
        private string _hash_order_id = "-1";
        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("load_type")]
        public Force_load_type Load_type {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private bool _apply_on_ecc;
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("apply_on_ecc")]
        public bool Apply_on_ecc {
            get {
                return this._apply_on_ecc;
            }
            set {
                this._apply_on_ecc = value;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("auto_force_dir")]
        public Direction_type Auto_force_dirValue {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Auto_force_dirValueSpecified {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<Direction_type> Auto_force_dir {
            get {
                if (Auto_force_dirValueSpecified) {
                    return new Nullable<Direction_type>(Auto_force_dirValue);
                }
                else {
                    return new Nullable<Direction_type>();
                }
            }
            set {
                Auto_force_dirValue = value.GetValueOrDefault();
                Auto_force_dirValueSpecified = value.HasValue;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("auto_force_sign")]
        public Auto_force_sign_type Auto_force_signValue {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Auto_force_signValueSpecified {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<Auto_force_sign_type> Auto_force_sign {
            get {
                if (Auto_force_signValueSpecified) {
                    return new Nullable<Auto_force_sign_type>(Auto_force_signValue);
                }
                else {
                    return new Nullable<Auto_force_sign_type>();
                }
            }
            set {
                Auto_force_signValue = value.GetValueOrDefault();
                Auto_force_signValueSpecified = value.HasValue;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("auto_force_type")]
        public Auto_force_type_type Auto_force_typeValue {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Auto_force_typeValueSpecified {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<Auto_force_type_type> Auto_force_type {
            get {
                if (Auto_force_typeValueSpecified) {
                    return new Nullable<Auto_force_type_type>(Auto_force_typeValue);
                }
                else {
                    return new Nullable<Auto_force_type_type>();
                }
            }
            set {
                Auto_force_typeValue = value.GetValueOrDefault();
                Auto_force_typeValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("assigned_structure")]
        public string Assigned_structure {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnore]
        private string _comment = "";
        [System.ComponentModel.DefaultValueAttribute("")]
        [System.Xml.Serialization.XmlAttributeAttribute("comment")]
        public string Comment {
            get {
                return this._comment;
            }
            set {
                this._comment = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("load_projection")]
        public bool Load_projection {
            get;
            set;
        }

        public Caseless_surface_load_resultant_type() {
            this.Region = new Region_type();
            this._load = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Location_value>();
            this._resultant = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Resultant_type>();
        }
    }
}
