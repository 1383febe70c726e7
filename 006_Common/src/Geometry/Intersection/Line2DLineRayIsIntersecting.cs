/*
 * Reports whether a line and a ray meet by asking lineRay2D.GetIntersection(line) for the point at
 * the given tolerance and returning true when it is not null.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLineRayIsIntersecting : ICalculate<bool>
    {
        private readonly Line2D line;
        private readonly LineRay2D lineRay2D;

        internal Line2DLineRayIsIntersecting(Line2D line, LineRay2D lineRay2D)
        {
            this.line = line;
            this.lineRay2D = lineRay2D;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            var intersection = lineRay2D.GetIntersection(line).Tolerance(tolerance);
            return intersection != null;
        }
    }
}
