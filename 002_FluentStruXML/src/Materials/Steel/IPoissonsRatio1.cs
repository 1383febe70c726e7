/*
 * Steel step that takes nu1; nu2 is required next in the chain.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IPoissonsRatio1
    {
        IPoissonsRatio2 SetPoissonsRatio1(double nu1);

    }
}
