/*
 * Reports whether a 3D line and a 3D segment meet by evaluating lineSegment.GetIntersection(line)
 * at the given tolerance and returning true when a point, not null, comes back.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line3DLineSegment3DIsIntersecting : ICalculate<bool>
    {
        private readonly LineSegment3D lineSegment;
        private readonly Line3D line;

        internal Line3DLineSegment3DIsIntersecting(Line3D line, LineSegment3D lineSegment)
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
            return lineSegment.GetIntersection(line).Tolerance(tolerance) != null;
        }
    }
}
