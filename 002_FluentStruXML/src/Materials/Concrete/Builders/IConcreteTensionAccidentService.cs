/*
 * Concrete step that takes gammaS1 after gammaS0; alphaCc is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteTensionAccidentService : IFluentInterface
    {
        IConcreteAlphaCompressionFactor SetGammaS1(double gammaS1);
    }
}
