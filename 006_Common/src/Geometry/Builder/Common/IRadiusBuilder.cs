/*
 * A fluent step that takes a radius and returns the next builder type.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common;

public interface IRadiusBuilder<out TBuilder> : IFluentInterface
{
    TBuilder Radius(double radius);
}
