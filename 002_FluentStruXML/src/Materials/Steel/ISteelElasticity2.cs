/*
 * Steel step that takes E2; Ed0 is required next in the chain.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface ISteelElasticity2
    {
        IElasticityModulusd0 SetElasticity2(double E2);

    }
}
