/*
 * Tells whether an arc and a line segment meet by evaluating arc.GetIntersection(lineSegment) with
 * the same tolerance and returning true when at least one point comes back.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLineSegment2DIsIntersecting : ICalculate<bool>
    {
        private readonly Arc2D arc;
        private readonly LineSegment2D lineSegment;

        internal ArcLineSegment2DIsIntersecting(Arc2D arc, LineSegment2D lineSegment)
        {
            this.arc = arc;
            this.lineSegment = lineSegment;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return arc.GetIntersection(lineSegment).Tolerance(tolerance).Any();
        }
    }
}
