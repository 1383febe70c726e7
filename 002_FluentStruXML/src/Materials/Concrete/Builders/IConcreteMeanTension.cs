/*
 * Concrete step that takes fctm after fctk; Ecm is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteMeanTension : IFluentInterface
    {
        IConcreteElasticityModulusMean SetFctm(double fctm);
    }
}
