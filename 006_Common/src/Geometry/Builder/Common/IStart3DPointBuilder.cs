/*
 * A fluent step that takes a 3D start point as three coordinates or a Point3D and returns
 * TBuilder.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common;

public interface IStart3DPointBuilder<out TBuilder> : IFluentInterface
{
    TBuilder StartPoint(double x, double y, double z);
    TBuilder StartPoint(Point3D point);
}
