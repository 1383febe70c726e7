/*
 * Material step that takes the mass density before the type-specific chain continues.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Common
{
    public interface IMassDensityBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetMassDensity(double massDensity);
    }
}
