/*
 * Splits location access into a Set builder and a Get builder, both read-only properties.
 */
using Common.InversionOfControl.FluentAPI;

namespace Domain.Services.Selector.Location
{
    public interface ILocationBuilder : IFluentInterface
    {
        ISetLocationBuilder Set { get; }
        IGetLocationBuilder Get { get; }
    }
}
