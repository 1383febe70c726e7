/*
 * Steel step that takes E1; E2 is required next in the chain.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface ISteelElasticity1
    {
        ISteelElasticity2 SetElasticity1(double E1);

    }
}
