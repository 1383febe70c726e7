/*
 * Tests whether a point lies on a circle: the distance from the centre to the point must differ
 * from the radius by strictly less than the tolerance, e.g. radius 5, distance 5.0004 and
 * tolerance 0.001 give true.
 */
using System;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    internal sealed class IsPointOnCircle : ICalculate<bool>
    {
        private readonly Circle2D circle;
        private readonly Point2D point;

        internal IsPointOnCircle(Circle2D circle, Point2D point)
        {
            this.circle = circle;
            this.point = point;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder() => new ToleranceBuilder<bool>(this);

        public bool Calculate(double tolerance) => System.Math.Abs(new Point2D(circle.Center, point).GetLength() - circle.Radius) < tolerance;
    }
}
