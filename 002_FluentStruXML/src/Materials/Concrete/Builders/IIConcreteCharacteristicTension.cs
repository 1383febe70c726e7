/*
 * Concrete step that takes fctk after fck; fctm is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IIConcreteCharacteristicTension : IFluentInterface
    {
        IConcreteMeanTension SetFctk(double fctk);
    }
}
