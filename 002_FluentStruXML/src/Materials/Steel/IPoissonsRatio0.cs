/*
 * Steel step that takes nu0; nu1 is required next in the chain.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IPoissonsRatio0
    {
        IPoissonsRatio1 SetPoissonsRatio0(double nu0);

    }
}
