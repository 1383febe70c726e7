/*
 * Builds a LineSegment2D in two steps: Point1 and then Point2, each given as coordinates or a
 * Point2D.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment2D;

public interface IPoint1Builder : IFluentInterface
{
    IPoint2Builder Point1(double x, double y);
    IPoint2Builder Point1(Point2D point);
}

public interface IPoint2Builder : IFluentInterface
{
    Geometry.LineSegment2D Point2(double x, double y);
    Geometry.LineSegment2D Point2(Point2D point);
}
