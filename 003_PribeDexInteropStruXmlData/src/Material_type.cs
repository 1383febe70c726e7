namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("material_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_type {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private List<XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("concrete")]
        public Material_typeConcrete Concrete { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("steel")]
        public Material_typeSteel Steel { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("timber")]
        public Material_typeTimber Timber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("brick")]
        public Material_typeBrick Brick { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("masonry")]
        public Material_typeMasonry Masonry { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("stratum")]
        public Material_typeStratum Stratum { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("custom")]
        public Material_typeCustom Custom { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("reference")]
        public Reference_type Reference { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change", DataType="dateTime")]
        public System.DateTime Last_change { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("standard")]
        public Standardtype Standard { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("country")]
        public Eurocodetype Country { get; set; }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Material_type() {
            this._anyAttribute = new List<XmlAttribute>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeConcrete", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeConcrete {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _creep_sls;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _creep_slf;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _creep_slc;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
        [System.Xml.Serialization.XmlElementAttribute("tda_creep")]
        public Tda_creep2 Tda_creep { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("tda_shrinkage")]
        public Tda_shrinkage Tda_shrinkage { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("tda_elasticity")]
        public Tda_elasticity Tda_elasticity { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("plastic_analysis_data")]
        public Concrete_pl_data Plastic_analysis_data { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("mass")]
        public double Mass { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("E_0")]
        public double E_0 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("E_1")]
        public double E_1 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("E_2")]
        public double E_2 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("nu_0")]
        public double Nu_0 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("nu_1")]
        public double Nu_1 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("nu_2")]
        public double Nu_2 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_0")]
        public double Alfa_0 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_1")]
        public double Alfa_1 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_2")]
        public double Alfa_2 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("G_0")]
        public double G_0 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("G_1")]
        public double G_1 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("G_2")]
        public double G_2 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Fck")]
        public double Fck { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _fck_cube = 30d;

        [System.ComponentModel.DefaultValueAttribute(30d)]
        [System.Xml.Serialization.XmlAttributeAttribute("Fck_cube")]
        public double Fck_cube {
            get {
                return this._fck_cube;
            }
            set {
                this._fck_cube = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Fctk")]
        public double Fctk { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Fctm")]
        public double Fctm { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Ecm")]
        public double Ecm { get; set; }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("gammaC_0")]
        public double GammaC_0Value { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GammaC_0ValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? GammaC_0 {
            get {
                if (this.GammaC_0ValueSpecified) {
                    return this.GammaC_0Value;
                }
                else {
                    return default(double?);
                }
            }
            set {
                this.GammaC_0Value = value.GetValueOrDefault();
                this.GammaC_0ValueSpecified = value.HasValue;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("gammaC_1")]
        public double GammaC_1Value { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GammaC_1ValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? GammaC_1 {
            get {
                if (this.GammaC_1ValueSpecified) {
                    return this.GammaC_1Value;
                }
                else {
                    return default(double?);
                }
            }
            set {
                this.GammaC_1Value = value.GetValueOrDefault();
                this.GammaC_1ValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("gammaCE")]
        public double GammaCE { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _gammaCE_1 = 1.15;

        [System.ComponentModel.DefaultValueAttribute(1.15)]
        [System.Xml.Serialization.XmlAttributeAttribute("gammaCE_1")]
        public double GammaCE_1 {
            get {
                return this._gammaCE_1;
            }
            set {
                this._gammaCE_1 = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _gammaCfi = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("gammaCfi")]
        public double GammaCfi {
            get {
                return this._gammaCfi;
            }
            set {
                this._gammaCfi = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("gammaS_0")]
        public double GammaS_0 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("gammaS_1")]
        public double GammaS_1 { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _gammaSfi = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("gammaSfi")]
        public double GammaSfi {
            get {
                return this._gammaSfi;
            }
            set {
                this._gammaSfi = value;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("alfaCc")]
        public double AlfaCcValue { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool AlfaCcValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? AlfaCc {
            get {
                if (this.AlfaCcValueSpecified) {
                    return this.AlfaCcValue;
                }
                else {
                    return default(double?);
                }
            }
            set {
                this.AlfaCcValue = value.GetValueOrDefault();
                this.AlfaCcValueSpecified = value.HasValue;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("alfaCt")]
        public double AlfaCtValue { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool AlfaCtValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? AlfaCt {
            get {
                if (this.AlfaCtValueSpecified) {
                    return this.AlfaCtValue;
                }
                else {
                    return default(double?);
                }
            }
            set {
                this.AlfaCtValue = value.GetValueOrDefault();
                this.AlfaCtValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Fcd_0")]
        public double Fcd_0 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Fcd_1")]
        public double Fcd_1 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Fctd_0")]
        public double Fctd_0 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Fctd_1")]
        public double Fctd_1 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Ecd_0")]
        public double Ecd_0 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Ecd_1")]
        public double Ecd_1 { get; set; }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("Epsc2")]
        public double Epsc2Value { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Epsc2ValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Epsc2 {
            get {
                if (this.Epsc2ValueSpecified) {
                    return this.Epsc2Value;
                }
                else {
                    return default(double?);
                }
            }
            set {
                this.Epsc2Value = value.GetValueOrDefault();
                this.Epsc2ValueSpecified = value.HasValue;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("Epscu2")]
        public double Epscu2Value { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Epscu2ValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Epscu2 {
            get {
                if (this.Epscu2ValueSpecified) {
                    return this.Epscu2Value;
                }
                else {
                    return default(double?);
                }
            }
            set {
                this.Epscu2Value = value.GetValueOrDefault();
                this.Epscu2ValueSpecified = value.HasValue;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("Epsc3")]
        public double Epsc3Value { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Epsc3ValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Epsc3 {
            get {
                if (this.Epsc3ValueSpecified) {
                    return this.Epsc3Value;
                }
                else {
                    return default(double?);
                }
            }
            set {
                this.Epsc3Value = value.GetValueOrDefault();
                this.Epsc3ValueSpecified = value.HasValue;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Xml.Serialization.XmlAttributeAttribute("Epscu3")]
        public double Epscu3Value { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Epscu3ValueSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double? Epscu3 {
            get {
                if (this.Epscu3ValueSpecified) {
                    return this.Epscu3Value;
                }
                else {
                    return default(double?);
                }
            }
            set {
                this.Epscu3Value = value.GetValueOrDefault();
                this.Epscu3ValueSpecified = value.HasValue;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("environment")]
        public string Environment { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("creep")]
        public double Creep { get; set; }
        
        [System.ComponentModel.DefaultValueAttribute(0d)]
        [System.Xml.Serialization.XmlAttributeAttribute("creep_sls")]
        public double Creep_sls {
            get {
                return this._creep_sls;
            }
            set {
                this._creep_sls = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0d)]
        [System.Xml.Serialization.XmlAttributeAttribute("creep_slf")]
        public double Creep_slf {
            get {
                return this._creep_slf;
            }
            set {
                this._creep_slf = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0d)]
        [System.Xml.Serialization.XmlAttributeAttribute("creep_slc")]
        public double Creep_slc {
            get {
                return this._creep_slc;
            }
            set {
                this._creep_slc = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("shrinkage")]
        public double Shrinkage { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("nu")]
        public double Nu { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alfa")]
        public double Alfa { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _reduction = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("reduction")]
        public double Reduction {
            get {
                return this._reduction;
            }
            set {
                this._reduction = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _stability = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("stability")]
        public double Stability {
            get {
                return this._stability;
            }
            set {
                this._stability = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _ktc = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("ktc")]
        public double Ktc {
            get {
                return this._ktc;
            }
            set {
                this._ktc = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _ktt = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("ktt")]
        public double Ktt {
            get {
                return this._ktt;
            }
            set {
                this._ktt = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _epscu = 0.0035d;

        [System.ComponentModel.DefaultValueAttribute(0.0035d)]
        [System.Xml.Serialization.XmlAttributeAttribute("Epscu")]
        public double Epscu {
            get {
                return this._epscu;
            }
            set {
                this._epscu = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _gammaV_0 = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("gammaV_0")]
        public double GammaV_0 {
            get {
                return this._gammaV_0;
            }
            set {
                this._gammaV_0 = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _gammaV_1 = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("gammaV_1")]
        public double GammaV_1 {
            get {
                return this._gammaV_1;
            }
            set {
                this._gammaV_1 = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _gammaV_fi = 1d;

        [System.ComponentModel.DefaultValueAttribute(1d)]
        [System.Xml.Serialization.XmlAttributeAttribute("gammaV_fi")]
        public double GammaV_fi {
            get {
                return this._gammaV_fi;
            }
            set {
                this._gammaV_fi = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private double _d_lower = 8d;

        [System.ComponentModel.DefaultValueAttribute(8d)]
        [System.Xml.Serialization.XmlAttributeAttribute("D_lower")]
        public double D_lower {
            get {
                return this._d_lower;
            }
            set {
                this._d_lower = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return ((this.AnyAttribute != null) 
                            && (0 != this.AnyAttribute.Count));
            }
        }
        
        public Material_typeConcrete() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }

    #pragma warning restore 1591
}
