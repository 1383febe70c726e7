/*
 * Steel step that takes Ed0 after E2; Ed1 is required next.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IElasticityModulusd0
    {
        IElasticityModulusd1 SetElasticityModulusd0(double Ed0);

    }
}
