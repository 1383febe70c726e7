using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    /// <summary>
    /// True when the two circles meet within tolerance.
    /// </summary>
    internal sealed class CircleCircleIsIntersecting : ICalculate<bool>
    {
        private readonly Circle2D circle1, circle2;

        internal CircleCircleIsIntersecting(Circle2D circle1, Circle2D circle2)
        {
            this.circle1 = circle1;
            this.circle2 = circle2;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // Delegates to the circle-circle point list and tests for any element.
            return circle1.GetIntersection(circle2).Tolerance(tolerance).Any();
        }
    }
}
