/*
 * Treats two infinite lines as intersecting when line1.GetIntersection(line2) at the given
 * tolerance returns a point, and as not intersecting when it returns null.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLine2DIsIntersecting : ICalculate<bool>
    {
        private readonly Line2D line1;
        private readonly Line2D line2;

        internal Line2DLine2DIsIntersecting(Line2D line1, Line2D line2)
        {
            this.line1 = line1;
            this.line2 = line2;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return line1.GetIntersection(line2).Tolerance(tolerance) != null;
        }
    }
}
