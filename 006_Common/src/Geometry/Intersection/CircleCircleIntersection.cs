/*
 * Computes the zero, one or two points where two circles cross with a closed form. It starts at a
 * base point on the line of centres, offset from their midpoint, and adds or subtracts a
 * perpendicular offset. A box pre-check skips the arithmetic for pairs it rules out. Results go
 * into a tolerance-aware set that Calculate turns into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using static System.Math;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleCircleIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Circle2D circle1, circle2;

        internal CircleCircleIntersection(Circle2D circle1, Circle2D circle2)
        {
            this.circle1 = circle1;
            this.circle2 = circle2;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            return GetIntersections(tolerance).ToList();
        }

        // https://stackoverflow.com/a/37875473 => Ignore case where one circle is only a point
        private IEnumerable<Point2D> GetIntersections(double tolerance)
        {
            HashSet<Point2D> result = new HashSet<Point2D>(new Point2DComparer(tolerance));

            // When both box checks fail for the pair, the empty set is returned at once.
            if (!circle1.IsInsideBox(circle2, tolerance) && !circle1.IsBoxIntersecting(circle2, tolerance))
                return result;

            double r = circle1.Radius;
            double R = circle2.Radius;
            double rSquared = Pow(r, 2);
            double RSquared = Pow(R, 2);
            double dSquared = Pow(DistanceBetweenCenters(), 2);


            // The difference of the squared radii shifts the base point along the centre line, and
            // the sum feeds the perpendicular offset. Example: centres (0,0) and (6,0) with radii
            // 5 and 5 give a difference of 0, a sum of 50 and a dSquared of 36.
            double x1ResidualSquared = rSquared - RSquared;
            double x0ResidualSquared = rSquared + RSquared;

            Point2D centerDistance = CenterDistance();
            double value1 = x1ResidualSquared / (2 * dSquared);
            Point2D vector1 = VectorBetweenCenters().Scale(value1);

            // Swapping X and Y here and negating Y below turns the centre vector into a
            // perpendicular. In the example the root is sqrt(100/36 − 1) = 4/3, so the offset is
            // (0,4) and the solutions are (3,−4) and (3,4).
            Point2D vector2 = VectorBetweenCenters().SwapXY()
                .Scale(0.5).Scale(
                    Sqrt(2 * x0ResidualSquared / dSquared - Pow(x1ResidualSquared, 2) / Pow(dSquared, 2) - 1));

            Point2D solution1 = centerDistance.DeepCopy().Add(vector1).Add(new Point2D(vector2.X, -vector2.Y));
            Point2D solution2 = centerDistance.DeepCopy().Add(vector1).Subtract(new Point2D(vector2.X, -vector2.Y));
            // A negative argument to Sqrt gives NaN, and that drops both points. For tangent
            // circles the two solutions coincide, so solution1 is skipped and only solution2 is
            // kept.
            if (!double.IsNaN(solution1.X) && !double.IsNaN(solution1.Y) && !solution1.Equals(solution2, tolerance))
                result.Add(solution1);
            if (!double.IsNaN(solution2.X) && !double.IsNaN(solution2.Y)) result.Add(solution2);
            return result;
        }

        private double DistanceBetweenCenters()
        {
            return VectorBetweenCenters().GetLength();
        }

        private Point2D CenterDistance()
        {
            // This is the midpoint of the two centres, the base from which both solutions are
            // offset.
            return circle1.Center.DeepCopy().Add(circle2.Center).Scale(0.5);
        }

        private Point2D VectorBetweenCenters()
        {
            return new Point2D(circle1.Center, circle2.Center);
        }
    }
}
