/*
 * Lists the points two three-dimensional line segments share within a tolerance. Parallel
 * directions are answered by ParallelIntersections as a list. Non-parallel segments give an empty
 * list in only-parallel mode, or a list holding the single crossing point, if any, in include
 * mode.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegments3DParallelIntersection : ICalculate<IList<Point3D>>
    {
        private readonly LineSegment3D lineSegment1;
        private readonly LineSegment3D lineSegment2;
        private readonly bool onlyParallelIntersections;

        internal LineSegments3DParallelIntersection(LineSegment3D lineSegment1, LineSegment3D lineSegment2,
            bool onlyParallelIntersections)
        {
            this.lineSegment1 = lineSegment1;
            this.lineSegment2 = lineSegment2;
            this.onlyParallelIntersections = onlyParallelIntersections;
        }

        public IToleranceBuilder<IList<Point3D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point3D>>(this);
        }

        public IList<Point3D> Calculate(double tolerance)
        {
            if (lineSegment1.GetDirection().IsParallel(lineSegment2.GetDirection(), tolerance))
                return lineSegment1.ParallelIntersections(lineSegment2).Tolerance(tolerance).ToList();

            if (onlyParallelIntersections) return new List<Point3D>();

            // A null crossing becomes an empty list, so the result is never null for non-parallel
            // segments.
            var paralellIntersection = lineSegment1.GetIntersection(lineSegment2).Tolerance(tolerance);
            return paralellIntersection != null ? new List<Point3D> {paralellIntersection} : new List<Point3D>();
        }
    }
}
