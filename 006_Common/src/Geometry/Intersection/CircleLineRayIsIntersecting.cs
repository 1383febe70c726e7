/*
 * Reports whether a circle and a ray share a point by running circle.GetIntersection(lineRay2D)
 * with the given tolerance and returning true when the resulting list is not empty.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLineRayIsIntersecting : ICalculate<bool>
    {
        private readonly Circle2D circle;
        private readonly LineRay2D lineRay2D;

        internal CircleLineRayIsIntersecting(Circle2D circle, LineRay2D lineRay2D)
        {
            this.circle = circle;
            this.lineRay2D = lineRay2D;
        }


        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return circle.GetIntersection(lineRay2D).Tolerance(tolerance).Any();
        }
    }
}
