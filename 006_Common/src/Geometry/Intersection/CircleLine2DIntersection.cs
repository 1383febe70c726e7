/*
 * Intersects a circle with an infinite line using the formula for a circle centred at the origin.
 * At construction two line points are moved into the circle's frame. The roots are computed there
 * and shifted back by the centre. A distance test rejects misses, and a tolerance-aware set holds
 * the roots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    using Math = System.Math;
    // https://mathworld.wolfram.com/Circle-LineIntersection.html
    internal sealed class CircleLine2DIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Circle2D circle;
        private readonly Point2D linePoint1, linePoint2;

        internal CircleLine2DIntersection(Circle2D circle, Line2D line)
        {
            this.circle = circle;
            // Both points are stored relative to the centre, so every later formula treats the
            // circle as centred at the origin. The second point is the line's point at parameter
            // 1.
            this.linePoint1 = line.Point.DeepCopy().Subtract(circle.Center);
            this.linePoint2 = line.GetPointOnLine(1).Subtract(circle.Center);
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            return GetIntersections(tolerance);
        }

        private IList<Point2D> GetIntersections(double tolerance)
        {
            HashSet<Point2D> result = new HashSet<Point2D>(new Point2DComparer(tolerance));

            double discriminant = Discriminant();
            // A line farther from the centre than the radius plus tolerance misses the circle. Lines
            // that miss by no more than the tolerance are treated as tangent.
            double lineDistance = Math.Abs(LineDeterminant()) / LineVector().GetLength();
            if (lineDistance - circle.Radius > tolerance)
                return result.ToList();
            discriminant =
                Math.Max(discriminant, 0); // prevent any imprecision, i.e.: -1e-15 -> throws exception Math.Sqrt

            // Example: the translated points (0,3) and (1,3) give a determinant of −3, a
            // LineVector of (1,0) and a norm of 1. With radius 5 the discriminant is 25·1 − 9 =
            // 16, so its square root is 4.
            double lineDeterminant = LineDeterminant();
            Point2D lineVector = LineVector();
            double linearNorm = Math.Pow(lineVector.GetLength(), 2);
            double sqrtDiscriminant = Math.Sqrt(discriminant);

            // The two roots differ only in the sign before the square root. Continuing the example
            // gives (4,3) and (−4,3) before the centre is added back. A tangent line or a clamped
            // discriminant yields the same root twice.
            double x1 = (lineDeterminant * lineVector.Y + Sign(lineVector.Y) * lineVector.X * sqrtDiscriminant) /
                        linearNorm;
            double y1 = (-lineDeterminant * lineVector.X + Math.Abs(lineVector.Y) * sqrtDiscriminant) / linearNorm;

            double x2 = (lineDeterminant * lineVector.Y - Sign(lineVector.Y) * lineVector.X * sqrtDiscriminant) /
                        linearNorm;
            double y2 = (-lineDeterminant * lineVector.X - Math.Abs(lineVector.Y) * sqrtDiscriminant) / linearNorm;
            result.Add(new Point2D(x1, y1).Add(circle.Center));
            result.Add(new Point2D(x2, y2).Add(circle.Center));

            return result.ToList();
        }

        private static double Sign(double x)
        {
            // Zero maps to 1, not 0, so a horizontal line (dy = 0) still spreads its two roots
            // along X instead of collapsing them onto one point.
            return x < 0 ? -1 : 1;
        }

        private double LineDeterminant()
        {
            return linePoint1.X * linePoint2.Y - linePoint2.X * linePoint1.Y;
        }

        private double Discriminant()
        {
            double linearNorm = LineVector().GetLength();
            // This is radius² times the squared line length minus the squared determinant. It is
            // negative for a miss, zero for a tangent and positive for two crossings.
            return Math.Pow(circle.Radius, 2) * Math.Pow(linearNorm, 2) - Math.Pow(LineDeterminant(), 2);
        }

        private Point2D LineVector()
        {
            return new Point2D(linePoint1, linePoint2);
        }
    }
}
