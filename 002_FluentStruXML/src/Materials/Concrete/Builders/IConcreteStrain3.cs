/*
 * Concrete step that takes a nullable Epsc3; Epscu3 is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteStrain3 : IFluentInterface
    {
        IConcreteUltimateStrain3 SetEpsc3(double? Epsc3);
    }
}
