/*
 * Fills a Material_typeSteel record through a strictly ordered chain of setters, each returning
 * this builder as the interface for the next step. From the return types, the order is mass
 * density, Ek, E0 to E2, Ed0 and Ed1, and Poisson's ratios nu to nu2. Next come thermal
 * coefficients alpha to alpha2, shear moduli G to G2, the gammaM0, M1, M2 and M5 factors, the Fyk
 * values, the Fuk values, and finally Build, which returns the root IFluentStruXML object. Unlike
 * ConcreteBuilder, each suffixed field gets its own argument, so the caller supplies every value
 * even when several are equal.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Materials.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Materials.Steel
{
    public class SteelBuilder : ISteelBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        /// <summary>
        /// The record being filled. Each setter writes one field of it and none reads it back.
        /// </summary>
        private readonly Material_typeSteel steel;

        public SteelBuilder(IFluentStruXML fluentStruXML, Material_typeSteel steel)
        {
            this.fluentStruXML = fluentStruXML;
            this.steel = steel;
        }

        /// <summary>
        /// Stores the input divided by 1000, so 7850 becomes 7.85, the same as
        /// ConcreteBuilder.SetMassDensity.
        /// </summary>
        public ICharacteristicElasticityModulus SetMassDensity(double massDensity)
        {
            steel.Mass = massDensity / 1000;
            return this;
        }

        /// <summary>
        /// Ek is kept in its own field, separate from E_0, E_1 and E_2, which the next three steps
        /// set.
        /// </summary>
        public ISteelElasticity0 SetCharacteristicElasticityModulus(double Ek)
        {
            this.steel.Ek = Ek;
            return this;
        }

        public ISteelElasticity1 SetElasticity0(double E0)
        {
            this.steel.E_0 = E0;
            return this;
        }

        public ISteelElasticity2 SetElasticity1(double E1)
        {
            this.steel.E_1 = E1;
            return this;
        }

        public IElasticityModulusd0 SetElasticity2(double E2)
        {
            this.steel.E_2 = E2;
            return this;
        }

        public IElasticityModulusd1 SetElasticityModulusd0(double Ed0)
        {
            this.steel.Ed_0 = Ed0;
            return this;
        }

        public IPoissonsRatio SetElasticityModulusd1(double Ed1)
        {
            this.steel.Ed_1 = Ed1;
            return this;
        }

        /// <summary>
        /// The plain Nu comes first, then Nu_0, Nu_1 and Nu_2 in that order.
        /// </summary>
        public IPoissonsRatio0 SetPoissonsRatio(double nu)
        {
            this.steel.Nu = nu;
            return this;
        }

        public IPoissonsRatio1 SetPoissonsRatio0(double nu0)
        {
            this.steel.Nu_0 = nu0;
            return this;
        }

        public IPoissonsRatio2 SetPoissonsRatio1(double nu1)
        {
            this.steel.Nu_1 = nu1;
            return this;
        }

        public IThermalCoefficient SetPoissonsRatio2(double nu2)
        {
            this.steel.Nu_2 = nu2;
            return this;
        }

        /// <summary>
        /// The IThermalCoefficient names follow the interface returned at each step. These four
        /// methods write Alfa, Alfa_0, Alfa_1 and Alfa_2.
        /// </summary>
        public IThermalCoefficient0 SetIThermalCoefficient(double alpha)
        {
            this.steel.Alfa = alpha;
            return this;
        }

        public IThermalCoefficient1 SetIThermalCoefficient0(double alpha0)
        {
            this.steel.Alfa_0 = alpha0;
            return this;
        }

        public IThermalCoefficient2 SetIThermalCoefficient1(double alpha1)
        {
            this.steel.Alfa_1 = alpha1;
            return this;
        }

        public IShearModulus SetIThermalCoefficient2(double alpha2)
        {
            this.steel.Alfa_2 = alpha2;
            return this;
        }

        public IShearModulus0 SetShearModulus(double G)
        {
            this.steel.G = G;
            return this;
        }

        public IShearModulus1 SetShearModulus0(double G0)
        {
            this.steel.G_0 = G0;
            return this;
        }

        public IShearModulus2 SetShearModulus1(double G1)
        {
            this.steel.G_1 = G1;
            return this;
        }

        public IGammaM0Ultimate SetShearModulus2(double G2)
        {
            this.steel.G_2 = G2;
            return this;
        }

        /// <summary>
        /// Ultimate setters write the field ending in _0 and Accident setters the field ending in
        /// _1. The same pairing holds for M0, M1, M2 and M5, with Ultimate called before Accident
        /// each time.
        /// </summary>
        public IGammaM0Accident SetGammaM0Ultimate(double gammaM0)
        {
            this.steel.GammaM0_0 = gammaM0;
            return this;
        }

        public IGammaM1Ultimate SetGammaM0Accident(double gammaM0)
        {
            this.steel.GammaM0_1 = gammaM0;
            return this;
        }

        public IGammaM1Accident SetGammaM1Ultimate(double gammaM1)
        {
            this.steel.GammaM1_0 = gammaM1;
            return this;
        }

        public IGammaM2Ultimate SetGammaM1Accident(double gammaM1)
        {
            this.steel.GammaM1_1 = gammaM1;
            return this;
        }

        public IGammaM2Accident SetGammaM2Ultimate(double gammaM2)
        {
            this.steel.GammaM2_0 = gammaM2;
            return this;
        }

        public IGammaM5Ultimate SetGammaM2Accident(double gammaM2)
        {
            this.steel.GammaM2_1 = gammaM2;
            return this;
        }

        public IGammaM5Accident SetGammaM5Ultimate(double gammaM5)
        {
            this.steel.GammaM5_0 = gammaM5;
            return this;
        }

        /// <summary>
        /// After the last partial factor, the chain moves on to the yield strengths Fyk16 through
        /// Fyk400, nine steps in a fixed order.
        /// </summary>
        public IYieldStrength16 SetGammaM5Accident(double gammaM5)
        {
            steel.GammaM5_1 = gammaM5;
            return this;
        }

        public IYieldStrength40 SetYieldStrength16(double yieldStrength)
        {
            steel.Fyk16 = yieldStrength;
            return this;
        }

        public IYieldStrength63 SetYieldStrength40(double yieldStrength)
        {
            steel.Fyk40 = yieldStrength;
            return this;
        }

        public IYieldStrength80 SetYieldStrength63(double yieldStrength)
        {
            steel.Fyk63 = yieldStrength;
            return this;
        }

        public IYieldStrength100 SetYieldStrength80(double yieldStrength)
        {
            steel.Fyk80 = yieldStrength;
            return this;
        }

        public IYieldStrength150 SetYieldStrength100(double yieldStrength)
        {
            steel.Fyk100 = yieldStrength;
            return this;
        }

        public IYieldStrength200 SetYieldStrength150(double yieldStrength)
        {
            steel.Fyk150 = yieldStrength;
            return this;
        }

        public IYieldStrength250 SetYieldStrength200(double yieldStrength)
        {
            steel.Fyk200 = yieldStrength;
            return this;
        }

        public IYieldStrength400 SetYieldStrength250(double yieldStrength)
        {
            steel.Fyk250 = yieldStrength;
            return this;
        }

        /// <summary>
        /// The last yield step hands over to the six ultimate tensile strengths, Fuk3 through
        /// Fuk400.
        /// </summary>
        public IUltimateTensileStrength3 SetYieldStrength400(double yieldStrength)
        {
            steel.Fyk400 = yieldStrength;
            return this;
        }

        public IUltimateTensileStrength40 SetUltimateTensileStrength3(double ultimateTensileStrength)
        {
            steel.Fuk3 = ultimateTensileStrength;
            return this;
        }

        public IUltimateTensileStrength100 SetUltimateTensileStrength40(double ultimateTensileStrength)
        {
            steel.Fuk40 = ultimateTensileStrength;
            return this;
        }

        public IUltimateTensileStrength150 SetUltimateTensileStrength100(double ultimateTensileStrength)
        {
            steel.Fuk100 = ultimateTensileStrength;
            return this;
        }

        public IUltimateTensileStrength250 SetUltimateTensileStrength150(double ultimateTensileStrength)
        {
            steel.Fuk150 = ultimateTensileStrength;
            return this;
        }

        public IUltimateTensileStrength400 SetUltimateTensileStrength250(double ultimateTensileStrength)
        {
            steel.Fuk250 = ultimateTensileStrength;
            return this;
        }

        /// <summary>
        /// The last setter in the chain. Its return type is IBuilder&lt;IFluentStruXML&gt;, which
        /// this class satisfies with Build, so no more steel properties follow Fuk400.
        /// </summary>
        public IBuilder<IFluentStruXML> SetUltimateTensileStrength400(double ultimateTensileStrength)
        {
            steel.Fuk400 = ultimateTensileStrength;
            return this;
        }

        /// <summary>
        /// Returns the root object so the caller can go on with other parts of the model. The
        /// setters have already written every steel field.
        /// </summary>
        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }
    }
}
