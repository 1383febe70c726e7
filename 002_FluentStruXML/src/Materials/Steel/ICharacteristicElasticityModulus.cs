/*
 * First steel step after density: takes Ek, then E0 is required.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface ICharacteristicElasticityModulus
    {
        ISteelElasticity0 SetCharacteristicElasticityModulus(double Ek);

    }
}
