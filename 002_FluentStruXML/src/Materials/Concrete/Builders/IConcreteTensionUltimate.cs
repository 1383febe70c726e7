/*
 * Concrete step that takes gammaS0; gammaS1 is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteTensionUltimate : IFluentInterface
    {
        IConcreteTensionAccidentService SetGammaS0(double gammaS0);
    }
}
