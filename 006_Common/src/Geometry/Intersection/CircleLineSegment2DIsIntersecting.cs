/*
 * Decides whether a circle and a line segment meet by evaluating
 * circle.GetIntersection(lineSegment) at the given tolerance and returning true if that list holds
 * any point.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLineSegment2DIsIntersecting : ICalculate<bool>
    {
        private readonly Circle2D circle;
        private readonly LineSegment2D lineSegment;

        internal CircleLineSegment2DIsIntersecting(Circle2D circle, LineSegment2D lineSegment)
        {
            this.circle = circle;
            this.lineSegment = lineSegment;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return circle.GetIntersection(lineSegment).Tolerance(tolerance).Any();
        }
    }
}
