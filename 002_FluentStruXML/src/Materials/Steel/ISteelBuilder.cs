using Fluent.StruXML.Common;
using Fluent.StruXML.Materials.Common;

namespace Fluent.StruXML.Materials.Steel
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface ISteelBuilder :
        IMassDensityBuilder<ICharacteristicElasticityModulus>,
        ICharacteristicElasticityModulus,
        ISteelElasticity0,
        ISteelElasticity1,
        ISteelElasticity2,
        IElasticityModulusd0,
        IElasticityModulusd1,
        IPoissonsRatio,
        IPoissonsRatio0,
        IPoissonsRatio1,
        IPoissonsRatio2,
        IThermalCoefficient,
        IThermalCoefficient0,
        IThermalCoefficient1,
        IThermalCoefficient2,
        IShearModulus,
        IShearModulus0,
        IShearModulus1,
        IShearModulus2,
        IGammaM0Ultimate,
        IGammaM0Accident,
        IGammaM1Ultimate,
        IGammaM1Accident,
        IGammaM2Ultimate,
        IGammaM2Accident,
        IGammaM5Ultimate,
        IGammaM5Accident,
        IYieldStrength16,
        IYieldStrength40,
        IYieldStrength63,
        IYieldStrength80,
        IYieldStrength100,
        IYieldStrength150,
        IYieldStrength200,
        IYieldStrength250,
        IYieldStrength400,
        IUltimateTensileStrength3,
        IUltimateTensileStrength40,
        IUltimateTensileStrength100,
        IUltimateTensileStrength150,
        IUltimateTensileStrength250,
        IUltimateTensileStrength400,
        IBuilder<IFluentStruXML>
    {
    }
}
