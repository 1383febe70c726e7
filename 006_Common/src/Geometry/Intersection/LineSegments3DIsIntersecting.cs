/*
 * Answers whether two three-dimensional line segments meet within a tolerance. The mode lives in
 * two mutable flags, set by IncludeParallelIntersections and OnlyParallelIntersections, which
 * return this object itself. The Tolerance overloads call Calculate directly rather than going
 * through a ToleranceBuilder, and the parallel test is delegated to IsParallelIntersecting on the
 * first segment.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegments3DIsIntersecting : ILineSegmentToleranceBuilder<bool, bool>, ICalculate<bool>
    {
        private readonly LineSegment3D lineSegment1;
        private readonly LineSegment3D lineSegment2;
        /// <summary>
        /// Once set, a flag stays set for later calls on this instance, and the only-parallel flag
        /// takes precedence.
        /// </summary>
        private bool includeParallelIntersections;
        private bool onlyParallelIntersections;

        internal LineSegments3DIsIntersecting(LineSegment3D lineSegment1, LineSegment3D lineSegment2)
        {
            this.lineSegment1 = lineSegment1;
            this.lineSegment2 = lineSegment2;
        }

        public bool ToleranceDefault()
        {
            // The default tolerance is 10^-6, the same as the comparers use.
            return Tolerance(System.Math.Pow(10, -6));
        }

        public bool Tolerance(int decimalTolerance)
        {
            return Tolerance(System.Math.Pow(10, -decimalTolerance));
        }

        public bool Tolerance(double tolerance)
        {
            return Calculate(tolerance);
        }

        public IToleranceBuilder<bool> IncludeParallelIntersections()
        {
            includeParallelIntersections = true;
            return this;
        }

        public IToleranceBuilder<bool> OnlyParallelIntersections()
        {
            onlyParallelIntersections = true;
            return this;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            if (onlyParallelIntersections)
                return IsParallelIntersection(tolerance);
            if (includeParallelIntersections)
                return IsParallelIntersection(tolerance) ||
                       lineSegment1.GetIntersection(lineSegment2).Tolerance(tolerance) != null;

            return lineSegment1.GetIntersection(lineSegment2).Tolerance(tolerance) != null;
        }

        private bool IsParallelIntersection(double tolerance)
        {
            return lineSegment1.IsParallelIntersecting(lineSegment2).Tolerance(tolerance);
        }
    }
}
