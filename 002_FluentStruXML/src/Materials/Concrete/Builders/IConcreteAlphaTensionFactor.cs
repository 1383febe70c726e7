/*
 * Concrete step that takes alphaCt; Epsc3 is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteAlphaTensionFactor : IFluentInterface
    {
        IConcreteStrain3 SetAlphaCt(double alphaCt);
    }
}
