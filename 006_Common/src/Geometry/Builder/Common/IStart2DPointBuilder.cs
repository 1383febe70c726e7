/*
 * A fluent step that takes a 2D start point as coordinates or a Point2D and returns TBuilder.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common;

public interface IStart2DPointBuilder<out TBuilder> : IFluentInterface
{
    TBuilder StartPoint(double x, double y);
    TBuilder StartPoint(Point2D point);
}
