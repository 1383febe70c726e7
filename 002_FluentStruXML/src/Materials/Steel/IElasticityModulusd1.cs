/*
 * Steel step that takes Ed1, then moves on to Poisson's ratio.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IElasticityModulusd1
    {
        IPoissonsRatio SetElasticityModulusd1(double Ed1);

    }
}
