/*
 * Fluent step whose Build returns the builder that continues the chain.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Common
{
    public interface IBuilder<out TBuilder> : IFluentInterface
    {
        public TBuilder Build();
    }
}
