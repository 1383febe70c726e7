/*
 * Builds a LineSegment3D in two steps: Point1 and then Point2, each given as three coordinates or
 * a Point3D.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment3D;

public interface IPoint13DBuilder : IFluentInterface
{
    IPoint23DBuilder Point1(double x, double y, double z);
    IPoint23DBuilder Point1(Point3D point);
}

public interface IPoint23DBuilder : IFluentInterface
{
    Geometry.LineSegment3D Point2(double x, double y, double z);
    Geometry.LineSegment3D Point2(Point3D point);
}
