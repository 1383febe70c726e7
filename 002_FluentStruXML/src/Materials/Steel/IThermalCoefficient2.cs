/*
 * Steel step that takes alpha2, then moves on to shear modulus G.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IThermalCoefficient2
    {
        IShearModulus SetIThermalCoefficient2(double alpha2);

    }
}
