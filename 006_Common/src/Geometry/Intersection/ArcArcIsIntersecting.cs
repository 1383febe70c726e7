/*
 * Answers whether two arcs meet by running ArcArcIntersection with the same tolerance and checking
 * for at least one point, so the answer matches whether that list is empty.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcArcIsIntersecting : ICalculate<bool>
    {
        private readonly Arc2D arc1, arc2;

        internal ArcArcIsIntersecting(Arc2D arc1, Arc2D arc2)
        {
            this.arc1 = arc1;
            this.arc2 = arc2;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // A fresh ArcArcIntersection is built on every call, and nothing is cached between
            // calls.
            return new ArcArcIntersection(arc1, arc2).InitializeToleranceBuilder().Tolerance(tolerance).Any();
        }
    }
}
