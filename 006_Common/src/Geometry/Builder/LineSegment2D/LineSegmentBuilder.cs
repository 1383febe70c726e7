/*
 * Builds a LineSegment2D from two points given in order. The second point triggers the build. Null
 * points throw after a fatal log entry. Points that Equals with 9 judges equal throw after a
 * warning, since they would make a zero-length segment.
 */
using System;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment2D
{
    internal sealed class LineSegmentBuilder : LineSegment2D.ILineSegmentBuilder, IFluentInterface
    {
        private Point2D point1;
        private Point2D point2;

        public LineSegment2D.IPoint2Builder Point1(double x, double y)
        {
            return this.Point1(new Point2D(x, y));
        }

        public LineSegment2D.IPoint2Builder Point1(Point2D point)
        {
            this.point1 = point;

            if (point != null)
                return this;

            IoC.Logger.Fatal("Point of line segment cannot be null.");
            throw new Exception("Point of line segment cannot be null.");
        }

        public Geometry.LineSegment2D Point2(double x, double y)
        {
            return this.Point2(new Point2D(x, y));
        }

        public Geometry.LineSegment2D Point2(Point2D point)
        {
            // The point is stored before the null check, but a null value ends the chain with the
            // exception below.
            this.point2 = point;

            if (point != null)
                return this.Build();

            IoC.Logger.Fatal("Point of line segment cannot be null.");
            throw new Exception("Point of line segment cannot be null.");
        }

        private Geometry.LineSegment2D Build()
        {
            // The equality check runs only once both points are known to be non-null.
            if (this.point1.Equals(this.point2, 9))
            {
                IoC.Logger.Warn("A line segment cannot consist of two equal points");
                throw new Exception("A line segment cannot consist of two equal points");
            }

            return new Geometry.LineSegment2D(point1, point2);
        }
    }
}
