using Fluent.StruXML.Common;
using Fluent.StruXML.Materials.Common;
using Fluent.StruXML.Materials.Concrete.Builders;

namespace Fluent.StruXML.Materials.Concrete
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IConcrete :
        IMassDensityBuilder<IConcreteCharacteristicCompression>,
        IConcreteCharacteristicCompression,
        IConcreteBuilder,
        IConcreteAlphaTensionFactor,
        IConcreteStrain3,
        IIConcreteCharacteristicTension,
        IConcreteEnvironment,
        IConcreteGammaUltimate,
        IConcreteGammaCE,
        IConcreteTensionUltimate,
        IConcreteGammaAccidentService,
        IConcreteElasticityModulusMean,
        IConcreteUltimateStrain3,
        IConcreteAlphaCompressionFactor,
        IConcreteTensionAccidentService,
        IConcreteCoefficientOfLinearThermalExpansion,
        IConcreteMeanTension
    {
    }
}
