/*
 * Finds the point where two three-dimensional line segments cross within a tolerance, or null. The
 * unbounded 3D lines are intersected first, and the result is then checked against both segments,
 * since either check alone would accept a point past one segment's end. Tolerance calls go through
 * a ToleranceBuilder, and the parallel options return lists from
 * LineSegments3DParallelIntersection.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegments3DIntersection : ILineSegmentToleranceBuilder<Point3D, IList<Point3D>>,
        ICalculate<Point3D>
    {
        private readonly LineSegment3D lineSegment1;
        private readonly LineSegment3D lineSegment2;

        internal LineSegments3DIntersection(LineSegment3D lineSegment1, LineSegment3D lineSegment2)
        {
            this.lineSegment1 = lineSegment1;
            this.lineSegment2 = lineSegment2;
        }

        public IToleranceBuilder<IList<Point3D>> IncludeParallelIntersections()
        {
            return new LineSegments3DParallelIntersection(lineSegment1, lineSegment2, false)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point3D>> OnlyParallelIntersections()
        {
            return new LineSegments3DParallelIntersection(lineSegment1, lineSegment2, true)
                .InitializeToleranceBuilder();
        }


        public IToleranceBuilder<Point3D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point3D>(this);
        }

        public Point3D Calculate(double tolerance)
        {
            var intersection = lineSegment1.Get3DLine().GetIntersection(lineSegment2.Get3DLine(), tolerance);
            if (intersection == null) return null;
            // For example, segments from (0,0,0) to (1,0,0) and from (2,-1,0) to (2,1,0) have
            // lines meeting at (2,0,0). That point lies beyond the first segment's end, so null is
            // returned.
            if (!lineSegment1.IsOnSegment(intersection).Tolerance(tolerance)) return null;
            if (!lineSegment2.IsOnSegment(intersection).Tolerance(tolerance)) return null;
            return intersection;
        }


        public Point3D ToleranceDefault()
        {
            return InitializeToleranceBuilder().ToleranceDefault();
        }

        public Point3D Tolerance(int decimalTolerance)
        {
            return InitializeToleranceBuilder().Tolerance(decimalTolerance);
        }

        public Point3D Tolerance(double tolerance)
        {
            return InitializeToleranceBuilder().Tolerance(tolerance);
        }
    }
}
