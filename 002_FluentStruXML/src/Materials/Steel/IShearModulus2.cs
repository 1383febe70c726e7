/*
 * Steel step that takes G2, then moves on to the Ultimate gammaM0.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IShearModulus2
    {
        IGammaM0Ultimate SetShearModulus2(double G2);

    }
}
