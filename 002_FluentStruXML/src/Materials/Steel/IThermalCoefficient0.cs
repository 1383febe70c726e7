/*
 * Steel step that takes alpha0; alpha1 is required next in the chain.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IThermalCoefficient0
    {
        IThermalCoefficient1 SetIThermalCoefficient0(double alpha0);

    }
}
