/*
 * Reports whether a two-dimensional ray and a line segment meet when parallel overlap is
 * considered. It asks the ray for its intersection list in only-parallel or include-parallel mode
 * and tests whether that list holds any point.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Linq;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayParallelIsIntersecting : ICalculate<bool>
    {
        private readonly LineRay2D lineRay2D;
        private readonly LineSegment2D lineSegment;
        private readonly bool onlyParallelIntersections;

        internal LineSegment2DLineRayParallelIsIntersecting(LineRay2D lineRay2D, LineSegment2D lineSegment,
            bool onlyParallelIntersections)
        {
            this.lineRay2D = lineRay2D;
            this.lineSegment = lineSegment;
            this.onlyParallelIntersections = onlyParallelIntersections;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            if (lineRay2D == null) return false;
            // The flag is fixed at construction, so one instance always answers in the same mode.
            if (onlyParallelIntersections)
                return lineRay2D.GetIntersection(lineSegment).OnlyParallelIntersections().Tolerance(tolerance).Any();

            return lineRay2D.GetIntersection(lineSegment).IncludeParallelIntersections().Tolerance(tolerance).Any();
        }
    }
}
