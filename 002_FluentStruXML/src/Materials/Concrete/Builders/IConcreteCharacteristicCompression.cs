/*
 * First concrete property after density: fck, followed by fctk.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteCharacteristicCompression : IFluentInterface
    {
        IIConcreteCharacteristicTension SetFck(double fck);
    }
}
