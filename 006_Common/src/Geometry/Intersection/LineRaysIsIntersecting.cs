/*
 * Decides whether two rays meet by computing lineRay1.GetIntersection(lineRay2) at the given
 * tolerance and returning true when the result is a point rather than null.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineRaysIsIntersecting : ICalculate<bool>
    {
        private readonly LineRay2D lineRay1;
        private readonly LineRay2D lineRay2;

        internal LineRaysIsIntersecting(LineRay2D lineRay1, LineRay2D lineRay2)
        {
            this.lineRay1 = lineRay1;
            this.lineRay2 = lineRay2;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            var intersection = lineRay1.GetIntersection(lineRay2).Tolerance(tolerance);
            return intersection != null;
        }
    }
}
