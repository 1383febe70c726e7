/*
 * Reports whether an arc and a circle share any point by asking arc.GetIntersection(circle) for
 * its tolerant point list and testing it for at least one element; no geometry is computed here.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcCircleIsIntersecting : ICalculate<bool>
    {
        private readonly Arc2D arc;
        private readonly Circle2D circle;

        internal ArcCircleIsIntersecting(Arc2D arc, Circle2D circle)
        {
            this.arc = arc;
            this.circle = circle;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return arc.GetIntersection(circle).Tolerance(tolerance).Any();
        }
    }
}
