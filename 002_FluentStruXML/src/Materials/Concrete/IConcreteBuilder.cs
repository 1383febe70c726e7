/*
 * Optional concrete settings, reached after the required chain ends at the environment step. Every
 * setter returns this same builder, so any subset can be called in any order. Build, inherited
 * from IBuilder, returns IFluentStruXML.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete
{
    public interface IConcreteBuilder : IBuilder<IFluentStruXML>, IFluentInterface
    {
        IConcreteBuilder SetElasticityModulus(double E);

        IConcreteBuilder SetPoissonsRatio(double nu);

        IConcreteBuilder SetRigidityModulus(double G);

        IConcreteBuilder SetCharacteristicCompressiveCubeStrength(double fckCube);

        IConcreteBuilder SetGammaCfi(double gammaCfi);

        IConcreteBuilder SetGammaSfi(double gammaSfi);

        /// <summary>
        /// The design values from here on come in pairs suffixed 0 and 1, like the required gammaC0
        /// and gammaC1 steps.
        /// </summary>
        IConcreteBuilder SetDesignCompressiveCylinderStrengthUltimate(double fcd0);

        IConcreteBuilder SetDesignCompressiveCylinderStrengthAccident(double fcd1);

        IConcreteBuilder Setfctd0(double fctd0);

        IConcreteBuilder Setfctd1(double fctd1);

        IConcreteBuilder SetEcd0(double Ecd0);

        IConcreteBuilder SetEcd1(double Ecd1);

        IConcreteBuilder SetEpsc2(double Epsc2);

        IConcreteBuilder SetEpscu2(double Epscu2);

        /// <summary>
        /// Four creep setters follow: a general one and the SLS, SLF and SLC variants.
        /// </summary>
        IConcreteBuilder SetCreep(double creep);

        IConcreteBuilder SetCreepSLS(double creepSLS);

        IConcreteBuilder SetCreepSLF(double creepSLF);

        IConcreteBuilder SetCreepSLC(double creepSLC);

        IConcreteBuilder SetShrinkage(double shrinkage);

        IConcreteBuilder ModificationDynamicAnalysis(double reduction);

        IConcreteBuilder StabilityReduction(double reduction);
    }
}
