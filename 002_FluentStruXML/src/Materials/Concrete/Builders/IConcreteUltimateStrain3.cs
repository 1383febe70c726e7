/*
 * Concrete step that takes a nullable Epscu3, followed by the thermal expansion coefficient.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteUltimateStrain3 : IFluentInterface
    {
        IConcreteCoefficientOfLinearThermalExpansion SetEpscu3(double? Epscu3);
    }
}
