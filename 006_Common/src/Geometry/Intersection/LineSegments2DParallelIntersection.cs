/*
 * Lists the points two two-dimensional line segments share within a tolerance, handling parallel
 * segments separately. Parallel directions return the result of ParallelIntersections. Otherwise
 * only-parallel mode returns an empty list, and include mode returns the single crossing point, if
 * there is one.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegments2DParallelIntersection : ICalculate<IList<Point2D>>
    {
        private readonly LineSegment2D lineSegment1;
        private readonly LineSegment2D lineSegment2;
        private readonly bool onlyParallelIntersections;

        internal LineSegments2DParallelIntersection(LineSegment2D lineSegment1, LineSegment2D lineSegment2,
            bool onlyParallelIntersections)
        {
            this.lineSegment1 = lineSegment1;
            this.lineSegment2 = lineSegment2;
            this.onlyParallelIntersections = onlyParallelIntersections;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // Parallel directions are checked first, so the non-parallel handling below never sees
            // them, and both modes return the same list for parallel segments.
            if (lineSegment1.GetDirection().IsParallel(lineSegment2.GetDirection(), tolerance))
                return lineSegment1.ParallelIntersections(lineSegment2).Tolerance(tolerance).ToList();

            if (onlyParallelIntersections) return new List<Point2D>();

            var paralellIntersection = lineSegment1.GetIntersection(lineSegment2).Tolerance(tolerance);
            return paralellIntersection != null ? new List<Point2D> {paralellIntersection} : new List<Point2D>();
        }
    }
}
