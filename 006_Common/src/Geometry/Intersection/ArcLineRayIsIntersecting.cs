/*
 * Decides whether an arc and a ray touch by computing their intersection list through
 * arc.GetIntersection(lineRay2D) at the given tolerance and reporting whether it is non-empty.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLineRayIsIntersecting : ICalculate<bool>
    {
        private readonly Arc2D arc;
        private readonly LineRay2D lineRay2D;

        internal ArcLineRayIsIntersecting(Arc2D arc, LineRay2D lineRay2D)
        {
            this.arc = arc;
            this.lineRay2D = lineRay2D;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return arc.GetIntersection(lineRay2D).Tolerance(tolerance).Any();
        }
    }
}
