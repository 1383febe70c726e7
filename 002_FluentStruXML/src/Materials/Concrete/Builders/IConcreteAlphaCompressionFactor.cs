/*
 * Concrete step that takes alphaCc; alphaCt is required next in the chain.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteAlphaCompressionFactor : IFluentInterface
    {
        IConcreteAlphaTensionFactor SetAlphaCc(double alphaCc);
    }
}
