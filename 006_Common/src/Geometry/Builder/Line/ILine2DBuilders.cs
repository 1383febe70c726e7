/*
 * A two-step Line2D builder. The start point comes first, then either an end point or a direction
 * completes the line. BestFittedLineToPoints skips both steps and builds the line from a set of
 * points instead.
 */
using System.Collections.Generic;
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Line;

public interface IDirection2DBuilder<out TBuilder> : IFluentInterface
{
    TBuilder Direction(double x, double y);
    TBuilder Direction(Point2D direction);
}

public interface ILineDirectionBuilder : IDirection2DBuilder<Line2D>, IFluentInterface
{
    Line2D EndPoint(double x, double y);
    Line2D EndPoint(Point2D endPoint);
}

public interface ILineInitializeBuilder : IStart2DPointBuilder<ILineDirectionBuilder>, IFluentInterface
{
    Line2D BestFittedLineToPoints(IEnumerable<Point2D> points);
}
