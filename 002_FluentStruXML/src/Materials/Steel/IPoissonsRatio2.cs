/*
 * Steel step that takes nu2, then moves on to the thermal coefficients.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IPoissonsRatio2
    {
        IThermalCoefficient SetPoissonsRatio2(double nu2);

    }
}
