/*
 * Builds a LineSegment1D from two scalar positions, with Point1 first and then Point2.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment1D;

public interface IPoint1Builder : IFluentInterface
{
    IPoint2Builder Point1(double point1);
}

public interface IPoint2Builder : IFluentInterface
{
    Geometry.LineSegment1D Point2(double point2);
}
