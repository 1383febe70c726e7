/*
 * Steel step that takes alpha1; alpha2 is required next in the chain.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IThermalCoefficient1
    {
        IThermalCoefficient2 SetIThermalCoefficient1(double alpha1);

    }
}
