/*
 * Decides whether a line and a line segment meet by calling line.GetIntersection(lineSegment) at
 * the given tolerance and checking that the point is not null.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLineSegment2DIsIntersecting : ICalculate<bool>
    {
        private readonly LineSegment2D lineSegment;
        private readonly Line2D line;

        internal Line2DLineSegment2DIsIntersecting(Line2D line, LineSegment2D lineSegment)
        {
            this.lineSegment = lineSegment;
            this.line = line;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return line.GetIntersection(lineSegment).Tolerance(tolerance) != null;
        }
    }
}
