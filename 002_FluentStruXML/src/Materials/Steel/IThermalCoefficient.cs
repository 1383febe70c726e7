/*
 * Steel step that takes alpha after nu2; alpha0 is required next.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IThermalCoefficient
    {
        IThermalCoefficient0 SetIThermalCoefficient(double alpha);

    }
}
