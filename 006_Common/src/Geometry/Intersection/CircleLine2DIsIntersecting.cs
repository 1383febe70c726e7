/*
 * Decides whether a circle and an infinite line meet by evaluating circle.GetIntersection(line) at
 * the given tolerance and testing the resulting list for any point.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLine2DIsIntersecting : ICalculate<bool>
    {
        private readonly Circle2D circle;
        private readonly Line2D line;

        internal CircleLine2DIsIntersecting(Circle2D circle, Line2D line)
        {
            this.circle = circle;
            this.line = line;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return circle.GetIntersection(line).Tolerance(tolerance).Any();
        }
    }
}
