/*
 * Lists the points where a two-dimensional ray meets a line segment when parallel overlap is taken
 * into account. The ray is turned into a segment by GetLineSegment2D, and the work goes to the
 * segment-to-segment intersection in include-parallel or only-parallel mode, chosen by the flag
 * fixed at construction.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayParallelIntersection : ICalculate<IList<Point2D>>
    {
        private readonly LineRay2D lineRay2D;
        private readonly LineSegment2D lineSegment;
        private readonly bool onlyParallelIntersections;

        internal LineSegment2DLineRayParallelIntersection(LineRay2D lineRay2D, LineSegment2D lineSegment,
            bool onlyParallelIntersections)
        {
            this.lineRay2D = lineRay2D;
            this.lineSegment = lineSegment;
            this.onlyParallelIntersections = onlyParallelIntersections;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            var lst = new List<Point2D>();
            // Null inputs give an empty list rather than null, so callers can enumerate the
            // result.
            if (lineSegment == null) return lst;
            if (lineRay2D == null) return lst;
            if (onlyParallelIntersections)
                return lineSegment.GetIntersection(lineRay2D.GetLineSegment2D()).OnlyParallelIntersections()
                    .Tolerance(tolerance);
            return lineSegment.GetIntersection(lineRay2D.GetLineSegment2D()).IncludeParallelIntersections()
                .Tolerance(tolerance);
        }
    }
}
