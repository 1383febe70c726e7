/*
 * Concrete step that takes Ecm; the gammaC0 partial coefficient is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteElasticityModulusMean : IFluentInterface
    {
        IConcreteGammaUltimate SetEcm(double Ecm);
    }
}
