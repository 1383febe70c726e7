/*
 * A LineRay2D builder that takes a point first, then a direction step that returns the ray.
 */
using Common.Geometry.Builder.Line;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineRay;

public interface IPointBuilder : IFluentInterface
{
    IDirection2DBuilder<LineRay2D> Point(double x, double y);
    IDirection2DBuilder<LineRay2D> Point(Point2D point);
}
