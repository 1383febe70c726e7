/*
 * Steel step that takes G after alpha2; G0 is required next.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IShearModulus
    {
       IShearModulus0 SetShearModulus(double G);

    }
}
