/*
 * Builds a LineRay2D from a point and then a direction. The direction step validates its input and
 * builds immediately. A null point or direction throws after a fatal log entry. A direction that
 * IsZero(12) reports as zero throws after a warning. The direction is passed on as given, without
 * normalising.
 */
using System;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineRay
{
    internal sealed class LineRayBuilder : LineRay.ILineRayBuilder, IFluentInterface
    {
        private Point2D point;
        private Point2D direction;

        public Line.IDirection2DBuilder<LineRay2D> Point(double x, double y)
        {
            return this.Point(new Point2D(x, y));
        }

        public Line.IDirection2DBuilder<LineRay2D> Point(Point2D inputPoint)
        {
            this.point = inputPoint;

            if (point != null)
                return this;

            IoC.Logger.Fatal("Point of line ray cannot be null.");
            throw new Exception("Point of line ray cannot be null.");
        }

        public LineRay2D Direction(double x, double y)
        {
            return this.Direction(new Point2D(x, y));
        }

        public LineRay2D Direction(Point2D inputDirection)
        {
            this.direction = inputDirection;

            if (this.direction != null)
                return this.Build();


            IoC.Logger.Fatal("Direction cannot be null.");
            throw new Exception("Direction cannot be null.");
        }

        private LineRay2D Build()
        {
            // The zero check runs only here, after the null check in Direction has passed.
            if (this.direction.IsZero(12))
            {
                IoC.Logger.Warn("Direction cannot be 0 in both directions.");
                throw new Exception("Direction cannot be 0 in both directions.");
            }

            return new LineRay2D(this.point, this.direction);
        }
    }
}
