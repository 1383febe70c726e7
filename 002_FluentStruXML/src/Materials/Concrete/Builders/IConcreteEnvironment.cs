/*
 * Last required concrete step: SetDefault or an environment string opens the optional setters.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    public interface IConcreteEnvironment : IFluentInterface
    {
        IConcreteBuilder SetDefault();

        IConcreteBuilder SetEnvironment(string environment);
    }
}
