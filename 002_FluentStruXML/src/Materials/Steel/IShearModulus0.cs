/*
 * Steel step that takes G0; G1 is required next in the chain.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IShearModulus0
    {
        IShearModulus1 SetShearModulus0(double G0);
    }
}
