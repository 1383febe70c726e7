/*
 * Concrete step that takes gammaC0 after Ecm; gammaC1 is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteGammaUltimate : IFluentInterface
    {
        IConcreteGammaAccidentService PartialCoefficientCompressionConcrete(double gammaC0);
    }
}
