/*
 * Answers whether a two-dimensional ray and a line segment meet within a tolerance. The Tolerance
 * overloads build a ToleranceBuilder over this object. The two parallel options hand off to
 * LineSegment2DLineRayParallelIsIntersecting, with its only-parallel flag set to false or true.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayIsIntersecting : ILineSegmentToleranceBuilder<bool, bool>,
        ICalculate<bool>
    {
        private readonly LineRay2D lineRay2D;
        private readonly LineSegment2D lineSegment;

        internal LineSegment2DLineRayIsIntersecting(LineRay2D lineRay2D, LineSegment2D lineSegment)
        {
            this.lineRay2D = lineRay2D;
            this.lineSegment = lineSegment;
        }

        public bool ToleranceDefault()
        {
            return InitializeToleranceBuilder().ToleranceDefault();
        }

        public bool Tolerance(int decimalTolerance)
        {
            return InitializeToleranceBuilder().Tolerance(decimalTolerance);
        }

        public bool Tolerance(double tolerance)
        {
            return InitializeToleranceBuilder().Tolerance(tolerance);
        }

        public IToleranceBuilder<bool> IncludeParallelIntersections()
        {
            // Passing false counts both ordinary and parallel hits.
            return new LineSegment2DLineRayParallelIsIntersecting(lineRay2D, lineSegment, false)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> OnlyParallelIntersections()
        {
            return new LineSegment2DLineRayParallelIsIntersecting(lineRay2D, lineSegment, true)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // A null segment gives false here. A null ray also gives false through the
            // null-conditional call, since the whole chain becomes null and null != null is false.
            if (lineSegment == null) return false;
            // A hit on the segment's line beyond the segment's ends is no intersection.
            return lineRay2D?.GetIntersection(lineSegment).Tolerance(tolerance) != null;
        }
    }
}
