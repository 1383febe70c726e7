/*
 * Writes concrete material properties into one Material_typeConcrete record through chained
 * setters, each of which returns this same builder. Each return type is an interface named after
 * the next expected property. A caller who follows the returned types is led from mass density
 * through fck, fctk, fctm, Ecm, the partial factors, alphaCc, alphaCt, the strains and thermal
 * expansion to the environment. After that, the general IConcreteBuilder setters are offered.
 * Build ends the chain by returning the root IFluentStruXML object and writes nothing itself.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Materials.Common;
using Fluent.StruXML.Materials.Concrete.Builders;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Fluent.StruXML.Materials.Concrete
{
    public class ConcreteBuilder : IConcrete
    {
        private readonly IFluentStruXML fluentStruXML;
        /// <summary>
        /// The record being filled. Every setter writes to it directly and none reads it back, so
        /// calling a setter twice keeps only the last value.
        /// </summary>
        private readonly Material_typeConcrete concrete;

        public ConcreteBuilder(IFluentStruXML fluentStruXML, Material_typeConcrete concrete)
        {
            this.fluentStruXML = fluentStruXML;
            this.concrete = concrete;
        }

        /// <summary>
        /// The input is divided by 1000 before it is stored, so 2500 is stored as 2.5. Every other
        /// setter here stores its argument unchanged.
        /// </summary>
        public IConcreteCharacteristicCompression SetMassDensity(double massDensity)
        {
            concrete.Mass = massDensity / 1000;
            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }

        /// <summary>
        /// One value goes into all three of E_0, E_1 and E_2, so this builder cannot give them
        /// different values. SteelBuilder sets each one separately.
        /// </summary>
        public IConcreteBuilder SetElasticityModulus(double E)
        {
            concrete.E_0 = E;
            concrete.E_1 = E;
            concrete.E_2 = E;
            return this;
        }

        /// <summary>
        /// Writes the plain Nu as well as Nu_0, Nu_1 and Nu_2, all with the same value.
        /// </summary>
        public IConcreteBuilder SetPoissonsRatio(double nu)
        {
            concrete.Nu = nu;
            concrete.Nu_0 = nu;
            concrete.Nu_1 = nu;
            concrete.Nu_2 = nu;
            return this;
        }

        /// <summary>
        /// Sets only G_0, G_1 and G_2. No plain G field is written here, unlike
        /// SteelBuilder.SetShearModulus.
        /// </summary>
        public IConcreteBuilder SetRigidityModulus(double G)
        {
            concrete.G_0 = G;
            concrete.G_1 = G;
            concrete.G_2 = G;
            return this;
        }

        public IConcreteBuilder SetCharacteristicCompressiveCubeStrength(double fckCube)
        {
            concrete.Fck_cube = fckCube;
            return this;
        }

        public IConcreteBuilder SetGammaCfi(double gammaCfi)
        {
            concrete.GammaCfi = gammaCfi;
            return this;
        }

        public IConcreteBuilder SetGammaSfi(double gammaSfi)
        {
            concrete.GammaSfi = gammaSfi;
            return this;
        }

        public IConcreteBuilder SetDesignCompressiveCylinderStrengthUltimate(double fcd0)
        {
            concrete.Fcd_0 = fcd0;
            return this;
        }

        public IConcreteBuilder SetDesignCompressiveCylinderStrengthAccident(double fcd1)
        {
            concrete.Fcd_1 = fcd1;
            return this;
        }

        public IConcreteBuilder Setfctd0(double fctd0)
        {
            concrete.Fctd_0 = fctd0;
            return this;
        }

        public IConcreteBuilder Setfctd1(double fctd1)
        {
            concrete.Fctd_1 = fctd1;
            return this;
        }

        public IConcreteBuilder SetEcd0(double Ecd0)
        {
            concrete.Ecd_0 = Ecd0;
            return this;
        }

        public IConcreteBuilder SetEcd1(double Ecd1)
        {
            concrete.Ecd_1 = Ecd1;
            return this;
        }

        public IConcreteBuilder SetEpsc2(double Epsc2)
        {
            concrete.Epsc2 = Epsc2;
            return this;
        }

        public IConcreteBuilder SetEpscu2(double Epscu2)
        {
            concrete.Epscu2 = Epscu2;
            return this;
        }

        public IConcreteBuilder SetCreep(double creep)
        {
            concrete.Creep = creep;
            return this;
        }

        public IConcreteBuilder SetCreepSLS(double creepSLS)
        {
            concrete.Creep_sls = creepSLS;
            return this;
        }

        public IConcreteBuilder SetCreepSLF(double creepSLF)
        {
            concrete.Creep_slf = creepSLF;
            return this;
        }

        public IConcreteBuilder SetCreepSLC(double creepSLC)
        {
            concrete.Creep_slc = creepSLC;
            return this;
        }

        public IConcreteBuilder SetShrinkage(double shrinkage)
        {
            concrete.Shrinkage = shrinkage;
            return this;
        }

        /// <summary>
        /// Stores the argument in the Reduction field. StabilityReduction below writes the separate
        /// Stability field, and the two do not affect each other.
        /// </summary>
        public IConcreteBuilder ModificationDynamicAnalysis(double reduction)
        {
            concrete.Reduction = reduction;
            return this;
        }

        public IConcreteBuilder StabilityReduction(double reduction)
        {
            concrete.Stability = reduction;
            return this;
        }

        /// <summary>
        /// Has the same effect as SetEnvironment("0"). Whichever of the two runs last decides the
        /// stored Environment.
        /// </summary>
        public IConcreteBuilder SetDefault()
        {
            concrete.Environment = "0";
            return this;
        }

        public IConcreteBuilder SetEnvironment(string environment)
        {
            concrete.Environment = environment;
            return this;
        }

        public IConcreteAlphaTensionFactor SetAlphaCc(double alphaCc)
        {
            concrete.AlfaCc = alphaCc;
            return this;
        }

        public IConcreteStrain3 SetAlphaCt(double alphaCt)
        {
            concrete.AlfaCt = alphaCt;
            return this;
        }

        /// <summary>
        /// A step in the typed chain. After fck come SetFctk, SetFctm and SetEcm, in that order.
        /// </summary>
        public IIConcreteCharacteristicTension SetFck(double fck)
        {
            concrete.Fck = fck;
            return this;
        }

        /// <summary>
        /// One alpha is copied into Alfa and the three suffixed Alfa fields, the same way the
        /// elastic constants are handled.
        /// </summary>
        public IConcreteEnvironment SetCoefficientOfLinearThermalExpansion(double alpha)
        {
            concrete.Alfa = alpha;
            concrete.Alfa_0 = alpha;
            concrete.Alfa_1 = alpha;
            concrete.Alfa_2 = alpha;
            return this;
        }

        public IConcreteGammaUltimate SetEcm(double Ecm)
        {
            concrete.Ecm = Ecm;
            return this;
        }

        /// <summary>
        /// Writes GammaC_1, the partner of GammaC_0 set by PartialCoefficientCompressionConcrete.
        /// The typed chain calls that method first.
        /// </summary>
        public IConcreteGammaCE PartialServiceAccidentCoefficientCompressionConcrete(double gammaC1)
        {
            concrete.GammaC_1 = gammaC1;
            return this;
        }

        public IConcreteTensionUltimate SetGammaCE(double gammaCE)
        {
            concrete.GammaCE = gammaCE;
            return this;
        }

        public IConcreteGammaAccidentService PartialCoefficientCompressionConcrete(double gammaC0)
        {
            concrete.GammaC_0 = gammaC0;
            return this;
        }

        public IConcreteElasticityModulusMean SetFctm(double fctm)
        {
            concrete.Fctm = fctm;
            return this;
        }

        /// <summary>
        /// Takes a nullable value, so passing null stores null in Epsc3. SetEpscu3 works the same
        /// way.
        /// </summary>
        public IConcreteUltimateStrain3 SetEpsc3(double? Epsc3)
        {
            concrete.Epsc3 = Epsc3;
            return this;
        }

        public IConcreteAlphaCompressionFactor SetGammaS1(double gammaS1)
        {
            concrete.GammaS_1 = gammaS1;
            return this;
        }

        public IConcreteTensionAccidentService SetGammaS0(double gammaS0)
        {
            concrete.GammaS_0 = gammaS0;
            return this;
        }

        public IConcreteCoefficientOfLinearThermalExpansion SetEpscu3(double? Epscu3)
        {
            concrete.Epscu3 = Epscu3;
            return this;
        }

        public IConcreteMeanTension SetFctk(double fctk)
        {
            concrete.Fctk = fctk;
            return this;
        }
    }
}
