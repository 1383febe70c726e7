using System.Collections.Generic;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex")]
    public class Material_typeSteel {
        #pragma warning disable 1591
        List<System.Xml.XmlAttribute> _anyAttribute;

        double _gammaMfi = 1D;

        public Material_typeSteel() {
			_anyAttribute = new List<System.Xml.XmlAttribute>();
		}

		/// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tda_creep")]
        public Tda_creep1 Tda_creep {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("plastic_analysis_data")]
        public Steel_pl_data Plastic_analysis_data {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("mass")]
        public double Mass {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E_0")]
        public double E_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E_1")]
        public double E_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E_2")]
        public double E_2 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nu_0")]
        public double Nu_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nu_1")]
        public double Nu_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nu_2")]
        public double Nu_2 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_0")]
        public double Alfa_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_1")]
        public double Alfa_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_2")]
        public double Alfa_2 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("G_0")]
        public double G_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("G_1")]
        public double G_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("G_2")]
        public double G_2 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fyk16")]
        public double Fyk16 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fyk40")]
        public double Fyk40 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fyk63")]
        public double Fyk63 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fyk80")]
        public double Fyk80 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fyk100")]
        public double Fyk100 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fyk150")]
        public double Fyk150 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fyk200")]
        public double Fyk200 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fyk250")]
        public double Fyk250 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fyk400")]
        public double Fyk400 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fuk3")]
        public double Fuk3 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fuk40")]
        public double Fuk40 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fuk100")]
        public double Fuk100 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fuk150")]
        public double Fuk150 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fuk250")]
        public double Fuk250 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fuk400")]
        public double Fuk400 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM0_0")]
        public double GammaM0_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM0_1")]
        public double GammaM0_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM1_0")]
        public double GammaM1_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM1_1")]
        public double GammaM1_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM2_0")]
        public double GammaM2_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM2_1")]
        public double GammaM2_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM5_0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double GammaM5_0Value {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GammaM5_0ValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? GammaM5_0 {
            get {
                if (GammaM5_0ValueSpecified)
                    return GammaM5_0Value;
                else
                    return null;
            }
            set {
                GammaM5_0Value = value == null? default(double) : value.Value;
                GammaM5_0ValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM5_1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double GammaM5_1Value {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GammaM5_1ValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? GammaM5_1 {
            get {
                if (GammaM5_1ValueSpecified)
                    return GammaM5_1Value;
                else
                    return null;
            }
            set {
                GammaM5_1Value = value == null? default(double) : value.Value;
                GammaM5_1ValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(1D)]
        [System.Xml.Serialization.XmlAttributeAttribute("gammaMfi")]
        public double GammaMfi {
            get {
                return this._gammaMfi;
            }
            set {
                this._gammaMfi = value;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Ek")]
        public double Ek {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Ed_0")]
        public double Ed_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Ed_1")]
        public double Ed_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nu")]
        public double Nu {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("G")]
        public double G {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alfa")]
        public double Alfa {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }

		#pragma warning restore 1591
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex")]
    public class Material_typeTimber {
        #pragma warning disable 1591
        List<System.Xml.XmlAttribute> _anyAttribute;

        public Material_typeTimber() {
			_anyAttribute = new List<System.Xml.XmlAttribute>();
		}

		/// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tda_creep")]
        public Tda_creep1 Tda_creep {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("mass")]
        public double Mass {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E_0")]
        public double E_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E_1")]
        public double E_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E_2")]
        public double E_2 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nu_0")]
        public double Nu_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nu_1")]
        public double Nu_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nu_2")]
        public double Nu_2 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_0")]
        public double Alfa_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_1")]
        public double Alfa_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_2")]
        public double Alfa_2 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("G_0")]
        public double G_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("G_1")]
        public double G_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("G_2")]
        public double G_2 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public string Type {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("quality")]
        public string Quality {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fmk0")]
        public double Fmk0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fmk90")]
        public double Fmk90 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Ft0k")]
        public double Ft0k {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Ft90k")]
        public double Ft90k {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fc0k")]
        public double Fc0k {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fc90k")]
        public double Fc90k {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Fvk")]
        public double Fvk {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E0mean")]
        public double E0mean {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E90mean")]
        public double E90mean {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E005")]
        public double E005 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Gmean")]
        public double Gmean {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("G005")]
        public double G005 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Rhok")]
        public double Rhok {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Rhomean")]
        public double Rhomean {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E0comp")]
        public double E0comp {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E90comp")]
        public double E90comp {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM_0")]
        public double GammaM_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM_1")]
        public double GammaM_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ksys")]
        public double Ksys {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("k_cr")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double K_crValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool K_crValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? K_cr {
            get {
                if (K_crValueSpecified)
                    return K_crValue;
                else
                    return null;
            }
            set {
                K_crValue = value == null? default(double) : value.Value;
                K_crValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("service_class")]
        public byte Service_class {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("kdefU")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double KdefUValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool KdefUValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? KdefU {
            get {
                if (KdefUValueSpecified)
                    return KdefUValue;
                else
                    return null;
            }
            set {
                KdefUValue = value == null? default(double) : value.Value;
                KdefUValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("kdefSq")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double KdefSqValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool KdefSqValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? KdefSq {
            get {
                if (KdefSqValueSpecified)
                    return KdefSqValue;
                else
                    return null;
            }
            set {
                KdefSqValue = value == null? default(double) : value.Value;
                KdefSqValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("kdefSf")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double KdefSfValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool KdefSfValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? KdefSf {
            get {
                if (KdefSfValueSpecified)
                    return KdefSfValue;
                else
                    return null;
            }
            set {
                KdefSfValue = value == null? default(double) : value.Value;
                KdefSfValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("kdefSc")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double KdefScValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool KdefScValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? KdefSc {
            get {
                if (KdefScValueSpecified)
                    return KdefScValue;
                else
                    return null;
            }
            set {
                KdefScValue = value == null? default(double) : value.Value;
                KdefScValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaMfi")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double GammaMfiValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GammaMfiValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? GammaMfi {
            get {
                if (GammaMfiValueSpecified)
                    return GammaMfiValue;
                else
                    return null;
            }
            set {
                GammaMfiValue = value == null? default(double) : value.Value;
                GammaMfiValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }

		#pragma warning restore 1591
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex")]
    public class Material_typeBrick {
        #pragma warning disable 1591
        Strength_type _strength_for;

        bool _elasticity_calculated_by_KE;

        List<System.Xml.XmlAttribute> _anyAttribute;

        public Material_typeBrick() {
			_anyAttribute = new List<System.Xml.XmlAttribute>();
		}

		/// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base_data")]
        public Optional_material_attribs Base_data {
            get;
            set;
        }

		/// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(Strength_type.Brick_only)]
        [System.Xml.Serialization.XmlAttributeAttribute("strength_for")]
        public Strength_type Strength_for {
            get {
                return this._strength_for;
            }
            set {
                this._strength_for = value;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("fb")]
        public double Fb {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("nu")]
        public double Nu {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rho")]
        public double Rho {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alpha_thermal")]
        public double Alpha_thermal {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM_0")]
        public double GammaM_0 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM_1")]
        public double GammaM_1 {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("fm")]
        public double Fm {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("K")]
        public double K {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("alpha")]
        public double Alpha {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("beta")]
        public double Beta {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("elasticity_modulus")]
        public double Elasticity_modulus {
            get;
            set;
        }

		/// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("elasticity_calculated_by_KE")]
        public bool Elasticity_calculated_by_KE {
            get {
                return this._elasticity_calculated_by_KE;
            }
            set {
                this._elasticity_calculated_by_KE = value;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("creep_U")]
        public double Creep_U {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("creep_Sq")]
        public double Creep_Sq {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("creep_Sf")]
        public double Creep_Sf {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("creep_Sc")]
        public double Creep_Sc {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("phi")]
        public double Phi {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("filled_vertical_joints")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Filled_vertical_jointsValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Filled_vertical_jointsValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public bool? Filled_vertical_joints {
            get {
                if (Filled_vertical_jointsValueSpecified)
                    return Filled_vertical_jointsValue;
                else
                    return null;
            }
            set {
                Filled_vertical_jointsValue = value == null? default(bool) : value.Value;
                Filled_vertical_jointsValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("km")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double KmValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool KmValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? Km {
            get {
                if (KmValueSpecified)
                    return KmValue;
                else
                    return null;
            }
            set {
                KmValue = value == null? default(double) : value.Value;
                KmValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("muk")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double MukValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool MukValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? Muk {
            get {
                if (MukValueSpecified)
                    return MukValue;
                else
                    return null;
            }
            set {
                MukValue = value == null? default(double) : value.Value;
                MukValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ct")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double CtValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool CtValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? Ct {
            get {
                if (CtValueSpecified)
                    return CtValue;
                else
                    return null;
            }
            set {
                CtValue = value == null? default(double) : value.Value;
                CtValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("fvk0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double Fvk0Value {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Fvk0ValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? Fvk0 {
            get {
                if (Fvk0ValueSpecified)
                    return Fvk0Value;
                else
                    return null;
            }
            set {
                Fvk0Value = value == null? default(double) : value.Value;
                Fvk0ValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("fvlt")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double FvltValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool FvltValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? Fvlt {
            get {
                if (FvltValueSpecified)
                    return FvltValue;
                else
                    return null;
            }
            set {
                FvltValue = value == null? default(double) : value.Value;
                FvltValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("muf")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double MufValue {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool MufValueSpecified {
            get;
            set;
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        public double? Muf {
            get {
                if (MufValueSpecified)
                    return MufValue;
                else
                    return null;
            }
            set {
                MufValue = value == null? default(double) : value.Value;
                MufValueSpecified = value != null;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttribute {
            get {
                return this._anyAttribute;
            }
            set {
                this._anyAttribute = value;
            }
        }

		/// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnyAttributeSpecified {
            get {
                return this.AnyAttribute != null && this.AnyAttribute.Count != 0;
            }
        }

		#pragma warning restore 1591
    }
}
