/*
 * Steel step that takes G1; G2 is required next in the chain.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IShearModulus1
    {
        IShearModulus2 SetShearModulus1(double G1);

    }
}
