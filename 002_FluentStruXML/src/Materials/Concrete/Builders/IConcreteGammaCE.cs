/*
 * Concrete step that takes gammaCE; gammaS0 is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteGammaCE : IFluentInterface
    {
        IConcreteTensionUltimate SetGammaCE(double gammaCE);
    }
}
