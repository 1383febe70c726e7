namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeMasonry", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeMasonry {
        
        [System.Xml.Serialization.XmlElementAttribute("base_data")]
        public Optional_material_attribs Base_data {
            get;
            set;
        }

        private Strength_type _strength_for;

        [System.Xml.Serialization.XmlAttributeAttribute("strength_for")]
        [System.ComponentModel.DefaultValue(Strength_type.Brick_only)]
        public Strength_type Strength_for {
            get {
                return this._strength_for;
            }
            set {
                this._strength_for = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fk")]
        public double Fk {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("nu")]
        public double Nu {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("rho")]
        public double Rho {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alpha_thermal")]
        public double Alpha_thermal {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM_0")]
        public double GammaM_0 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("gammaM_1")]
        public double GammaM_1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fm")]
        public double Fm {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("K")]
        public double K {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alpha")]
        public double Alpha {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("beta")]
        public double Beta {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasticity_modulus")]
        public double Elasticity_modulus {
            get;
            set;
        }

        private bool _elasticity_calculated_by_KE = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute("elasticity_calculated_by_KE")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Elasticity_calculated_by_KE {
            get {
                return this._elasticity_calculated_by_KE;
            }
            set {
                this._elasticity_calculated_by_KE = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("creep_U")]
        public double Creep_U {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("creep_Sq")]
        public double Creep_Sq {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("creep_Sf")]
        public double Creep_Sf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("creep_Sc")]
        public double Creep_Sc {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("phi")]
        public double Phi {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("filled_vertical_joints", DataType="boolean")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Filled_vertical_jointsValue {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Filled_vertical_jointsValueSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool? Filled_vertical_joints {
            get {
                if ((this.Filled_vertical_jointsValueSpecified == true)) {
                    return this.Filled_vertical_jointsValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.Filled_vertical_jointsValue = value.GetValueOrDefault();
                this.Filled_vertical_jointsValueSpecified = (value != null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("km", DataType="double")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double KmValue {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool KmValueSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public double? Km {
            get {
                if ((this.KmValueSpecified == true)) {
                    return this.KmValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.KmValue = value.GetValueOrDefault();
                this.KmValueSpecified = (value != null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("muk", DataType="double")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double MukValue {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool MukValueSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public double? Muk {
            get {
                if ((this.MukValueSpecified == true)) {
                    return this.MukValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.MukValue = value.GetValueOrDefault();
                this.MukValueSpecified = (value != null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ct", DataType="double")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double CtValue {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool CtValueSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public double? Ct {
            get {
                if ((this.CtValueSpecified == true)) {
                    return this.CtValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.CtValue = value.GetValueOrDefault();
                this.CtValueSpecified = (value != null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fvk0", DataType="double")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double Fvk0Value {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Fvk0ValueSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public double? Fvk0 {
            get {
                if ((this.Fvk0ValueSpecified == true)) {
                    return this.Fvk0Value;
                }
                else {
                    return null;
                }
            }
            set {
                this.Fvk0Value = value.GetValueOrDefault();
                this.Fvk0ValueSpecified = (value != null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fvlt", DataType="double")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public double FvltValue {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool FvltValueSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public double? Fvlt {
            get {
                if ((this.FvltValueSpecified == true)) {
                    return this.FvltValue;
                }
                else {
                    return null;
                }
            }
            set {
                this.FvltValue = value.GetValueOrDefault();
                this.FvltValueSpecified = (value != null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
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
                            && (this.AnyAttribute.Count != 0));
            }
        }

        public Material_typeMasonry() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratum", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratum {
        
        [System.Xml.Serialization.XmlElementAttribute("base_data")]
        public Optional_material_attribs Base_data {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("behaviour")]
        public Material_typeStratumBehaviour Behaviour {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("model")]
        public Material_typeStratumModel Model {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("reference_level")]
        public double Reference_level {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Gamma_dry")]
        public double Gamma_dry {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Gamma_sat")]
        public double Gamma_sat {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("nu")]
        public double Nu {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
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
                            && (this.AnyAttribute.Count != 0));
            }
        }

        public Material_typeStratum() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratumBehaviour", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratumBehaviour {
        
        [System.Xml.Serialization.XmlElementAttribute("drained")]
        public Material_typeStratumBehaviourDrained Drained {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("undrained")]
        public Material_typeStratumBehaviourUndrained Undrained {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("combined")]
        public Material_typeStratumBehaviourCombined Combined {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratumBehaviourDrained", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratumBehaviourDrained {
        
        [System.Xml.Serialization.XmlAttributeAttribute("c_k")]
        public double C_k {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("c_k_depth")]
        public double C_k_depth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("phi_k")]
        public double Phi_k {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("phi_cvk")]
        public double Phi_cvk {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratumBehaviourUndrained", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratumBehaviourUndrained {
        
        [System.Xml.Serialization.XmlAttributeAttribute("c_uk")]
        public double C_uk {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("c_uk_depth")]
        public double C_uk_depth {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratumBehaviourCombined", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratumBehaviourCombined {

        private bool _drained = false;

        [System.Xml.Serialization.XmlAttributeAttribute("drained")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Drained {
            get {
                return this._drained;
            }
            set {
                this._drained = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("c_uk")]
        public double C_uk {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("c_uk_depth")]
        public double C_uk_depth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("c_k")]
        public double C_k {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("c_k_depth")]
        public double C_k_depth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("phi_k")]
        public double Phi_k {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("phi_cvk")]
        public double Phi_cvk {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratumModel", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratumModel {
        
        [System.Xml.Serialization.XmlElementAttribute("generic")]
        public Material_typeStratumModelGeneric Generic {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("linear")]
        public Material_typeStratumModelLinear Linear {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("overconsolidated")]
        public Material_typeStratumModelOverconsolidated Overconsolidated {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratumModelGeneric", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratumModelGeneric {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Material_typeStratumModelGenericRecord> _record;
        
        [System.Xml.Serialization.XmlElementAttribute("record")]
        public System.Collections.Generic.List<Material_typeStratumModelGenericRecord> Record {
            get {
                return this._record;
            }
            set {
                this._record = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Mu")]
        public double Mu {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Mu_depth")]
        public double Mu_depth {
            get;
            set;
        }

        public Material_typeStratumModelGeneric() {
            this._record = new System.Collections.Generic.List<Material_typeStratumModelGenericRecord>();
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratumModelGenericRecord", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratumModelGenericRecord {
        
        [System.Xml.Serialization.XmlAttributeAttribute("Sigma")]
        public double Sigma {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("p")]
        public double P {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("pd")]
        public double Pd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("M")]
        public double M {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Md")]
        public double Md {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratumModelLinear", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratumModelLinear {

        private bool _use_E = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute("use_E")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Use_E {
            get {
                return this._use_E;
            }
            set {
                this._use_E = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        public double Value {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("M0_depth")]
        public double M0_depth {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeStratumModelOverconsolidated", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeStratumModelOverconsolidated {
        
        [System.Xml.Serialization.XmlAttributeAttribute("Mu")]
        public double Mu {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Mu_depth")]
        public double Mu_depth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("M0")]
        public double M0 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("M0_depth")]
        public double M0_depth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ML")]
        public double ML {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ML_depth")]
        public double ML_depth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("M")]
        public double M {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("M_depth")]
        public double M_depth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Sigma_c")]
        public double Sigma_c {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("p_c")]
        public double P_c {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("pc_depth")]
        public double Pc_depth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Sigma_L")]
        public double Sigma_L {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("p_L")]
        public double P_L {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("p_L_depth")]
        public double P_L_depth {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Material_typeCustom", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Material_typeCustom {
        
        [System.Xml.Serialization.XmlAttributeAttribute("mass")]
        public double Mass {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("E_0")]
        public double E_0 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("E_1")]
        public double E_1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("E_2")]
        public double E_2 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("nu_0")]
        public double Nu_0 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("nu_1")]
        public double Nu_1 {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("nu_2")]
        public double Nu_2 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_0")]
        public double Alfa_0 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_1")]
        public double Alfa_1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alfa_2")]
        public double Alfa_2 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("G_0")]
        public double G_0 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("G_1")]
        public double G_1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("G_2")]
        public double G_2 {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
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
                            && (this.AnyAttribute.Count != 0));
            }
        }

        public Material_typeCustom() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
        
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("complex_material_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Complex_material_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<Reference_type> _material;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";

        public Complex_material_type() {
            this._material = new System.Collections.Generic.List<Reference_type>();
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("material")]
        public System.Collections.Generic.List<Reference_type> Material {
            get {
                return this._material;
            }
            set {
                this._material = value;
            }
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get;
            set;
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
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("rfmaterial_type", Namespace="urn:pribedex")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Rfmaterial_type {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _hash_order_id = "-1";

        public Rfmaterial_type() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reinforcing_steel")]
        public Rfmaterial_typeReinforcing_steel Reinforcing_steel {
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this._hash_order_id;
            }
            set {
                this._hash_order_id = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("standard")]
        public Standardtype Standard {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("country")]
        public Eurocodetype Country {
            get;
            set;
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
                            && (this.AnyAttribute.Count != 0));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.Xml.Serialization.XmlTypeAttribute("Rfmaterial_typeReinforcing_steel", Namespace="urn:pribedex", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Rfmaterial_typeReinforcing_steel {
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk")]
        public double Fyk {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Es")]
        public double Es {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Epsilon_uk")]
        public double Epsilon_uk {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Epsilon_ud")]
        public double Epsilon_ud {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("k")]
        public double K {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttribute;
        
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
                            && (this.AnyAttribute.Count != 0));
            }
        }

        public Rfmaterial_typeReinforcing_steel() {
            this._anyAttribute = new System.Collections.Generic.List<System.Xml.XmlAttribute>();
        }
    }
}
