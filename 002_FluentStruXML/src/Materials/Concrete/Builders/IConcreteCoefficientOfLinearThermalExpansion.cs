/*
 * Concrete step that takes the thermal expansion coefficient, then leads to the environment
 * choice.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteCoefficientOfLinearThermalExpansion : IFluentInterface
    {
        IConcreteEnvironment SetCoefficientOfLinearThermalExpansion(double alpha);
    }
}
