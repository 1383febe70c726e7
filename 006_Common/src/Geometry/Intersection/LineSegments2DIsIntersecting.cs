/*
 * Answers whether two two-dimensional line segments meet within a tolerance. Unlike the builders
 * beside it, it keeps its mode in two mutable flags, set by IncludeParallelIntersections and
 * OnlyParallelIntersections, which return this same object. Its Tolerance overloads call Calculate
 * directly. Parallel overlap is tested by projecting both segments onto the first segment's line
 * and comparing the one-dimensional ranges.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegments2DIsIntersecting : ILineSegmentToleranceBuilder<bool, bool>, ICalculate<bool>
    {
        private readonly LineSegment2D lineSegment1;
        private readonly LineSegment2D lineSegment2;
        /// <summary>
        /// Both flags stay set for the rest of the instance's life, and when both are set the
        /// only-parallel branch wins.
        /// </summary>
        private bool includeParallelIntersections;
        private bool onlyParallelIntersections;

        internal LineSegments2DIsIntersecting(LineSegment2D lineSegment1, LineSegment2D lineSegment2)
        {
            this.lineSegment1 = lineSegment1;
            this.lineSegment2 = lineSegment2;
        }

        public bool ToleranceDefault()
        {
            return Tolerance(System.Math.Pow(10, -6));
        }

        public bool Tolerance(int decimalTolerance)
        {
            // A decimalTolerance of 4 becomes 10^-4 = 0.0001.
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
            // The segments must be parallel and collinear before the 1D overlap is computed;
            // collinearity is checked by testing lineSegment2's first point against lineSegment1's
            // line.
            if (!lineSegment1.IsParallel(lineSegment2.GetDirection()).Tolerance(tolerance)) return false;
            var line1 = lineSegment1.GetLine();
            if (!line1.IsOn(lineSegment2.Point1).Tolerance(tolerance)) return false;
            // Both segments become 1D ranges along line1, so overlap reduces to comparing
            // intervals.
            var lineSegment1D1 = line1.Get1DLineSegment(lineSegment1);
            var lineSegment1D2 = line1.Get1DLineSegment(lineSegment2);
            var lst = lineSegment1D1.ParallelIntersections(lineSegment1D2).Tolerance(tolerance);
            return lst.Any();
        }
    }
}
