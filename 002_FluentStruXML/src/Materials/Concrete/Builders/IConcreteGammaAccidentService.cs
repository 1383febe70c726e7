/*
 * Concrete step that takes gammaC1, which follows gammaC0; gammaCE is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteGammaAccidentService : IFluentInterface
    {
        IConcreteGammaCE PartialServiceAccidentCoefficientCompressionConcrete(double gammaC1);
    }
}
