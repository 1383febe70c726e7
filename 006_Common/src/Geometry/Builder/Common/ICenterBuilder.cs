/*
 * A fluent step that takes a center as coordinates or as a Point2D and returns TBuilder.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common;

public interface ICenterBuilder<out TBuilder> : IFluentInterface
{
    TBuilder Center(double x, double y);
    TBuilder Center(Point2D center);
}
