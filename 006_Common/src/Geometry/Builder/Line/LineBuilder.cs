/*
 * Fluent builder for Line2D. StartPoint stores the start in the instance. EndPoint or Direction
 * then finishes the line through Build, which makes a line from the start point to start plus the
 * direction. Because EndPoint and Direction read the stored start without checking it, StartPoint
 * must come first. BestFittedLineToPoints ignores the stored state and delegates to the
 * least-squares fit.
 */
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using System;
namespace Common.Geometry.Builder.Line
{
    internal sealed class LineBuilder : ILineBuilder, ILineInitializeBuilder, IStart2DPointBuilder<ILineDirectionBuilder>, IFluentInterface, ILineDirectionBuilder, IDirection2DBuilder<Line2D>
    {
        private Point2D lineDirection;
        private Point2D startPoint;

        public ILineDirectionBuilder StartPoint(double x, double y)
        {
            return StartPoint(new Point2D(x, y));
        }

        public ILineDirectionBuilder StartPoint(Point2D point)
        {
            // The field is assigned before the null check, so a null argument leaves startPoint
            // null when the exception is thrown.
            startPoint = point;
            if (point != null)
            {
                return this;
            }

            IoC.Logger.Fatal("Start point of line cannot be null.");
            throw new Exception("Start point of line cannot be null.");
        }

        public Line2D BestFittedLineToPoints(System.Collections.Generic.IEnumerable<Point2D> points)
        {
            return LeastSquareLine.GetLine(points);
        }

        public Line2D EndPoint(double x, double y)
        {
            return EndPoint(new Point2D(x, y));
        }

        public Line2D EndPoint(Point2D endPoint)
        {
            if (endPoint == null)
            {
                IoC.Logger.Fatal("End point of line cannot be null.");
                throw new Exception("End point of line cannot be null.");
            }

            // The points are compared to 14 decimal places. Coincident points would give a zero
            // direction, which cannot be made a unit vector.
            if (startPoint.Equals(endPoint, 14))
            {
                IoC.Logger.Warn("Start point cannot be equal to end point for a line");
                throw new Exception("Start point cannot be equal to end point for a line");
            }

            // The direction is reduced to unit length, so the built line's second point is start
            // plus that unit vector and is generally not endPoint itself.
            lineDirection = new Point2D(startPoint, endPoint).ConvertToUnitVector();
            return Build();
        }

        public Line2D Direction(double x, double y)
        {
            var direction = new Point2D(x, y);
            return Direction(direction);
        }

        public Line2D Direction(Point2D direction)
        {
            // Lengths below 1e-14 are rejected. Unlike the EndPoint path, an accepted direction
            // keeps its given length.
            if (direction.GetLength() < System.Math.Pow(10, -14))
            {
                IoC.Logger.Warn("Direction vector cannot be only 0.");
                throw new Exception("Direction vector cannot be only 0.");
            }

            lineDirection = direction;
            return Build();
        }

        private Line2D Build()
        {
            // The start point is copied because Add changes its receiver, and the stored start
            // must stay the line's first point.
            return new Line2D(startPoint, startPoint.DeepCopy().Add(lineDirection));
        }
    }
}
