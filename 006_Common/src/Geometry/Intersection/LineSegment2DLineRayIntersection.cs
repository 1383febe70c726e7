/*
 * Finds the single point where a two-dimensional ray meets a line segment, within a tolerance. The
 * Tolerance and ToleranceDefault calls wrap this object in a ToleranceBuilder that receives it as
 * its ICalculate. IncludeParallelIntersections and OnlyParallelIntersections hand off to
 * LineSegment2DLineRayParallelIntersection, which returns a list of points instead.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayIntersection : ILineSegmentToleranceBuilder<Point2D, IList<Point2D>>,
        ICalculate<Point2D>
    {
        private readonly LineRay2D lineRay2D;
        private readonly LineSegment2D lineSegment;

        internal LineSegment2DLineRayIntersection(LineRay2D lineRay2D, LineSegment2D lineSegment)
        {
            this.lineRay2D = lineRay2D;
            this.lineSegment = lineSegment;
        }

        public Point2D ToleranceDefault()
        {
            return InitializeToleranceBuilder().ToleranceDefault();
        }

        public Point2D Tolerance(int decimalTolerance)
        {
            return InitializeToleranceBuilder().Tolerance(decimalTolerance);
        }

        public Point2D Tolerance(double tolerance)
        {
            return InitializeToleranceBuilder().Tolerance(tolerance);
        }

        public IToleranceBuilder<IList<Point2D>> IncludeParallelIntersections()
        {
            // Passing false adds parallel hits to ordinary ones, while the true passed below keeps
            // only the parallel ones.
            return new LineSegment2DLineRayParallelIntersection(lineRay2D, lineSegment, false)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> OnlyParallelIntersections()
        {
            return new LineSegment2DLineRayParallelIntersection(lineRay2D, lineSegment, true)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            if (lineSegment == null) return null;
            if (lineRay2D == null) return null;
            // The ray is intersected with the segment's unbounded line first. The point is kept
            // only if it lies on the segment within the same tolerance, so a crossing beyond
            // either end of the segment gives null.
            var point = lineRay2D.GetIntersection(lineSegment.GetLine()).Tolerance(tolerance);
            if (lineSegment.IsOnSegment(point).Tolerance(tolerance)) return point;
            return null;
        }
    }
}
