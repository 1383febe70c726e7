/*
 * Intersects an infinite line with a line segment by finding the crossing with the segment's full
 * line, then returning it only when IsOnSegment accepts it at the same tolerance, and null
 * otherwise.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLineSegment2DIntersection : ICalculate<Point2D>
    {
        private readonly LineSegment2D lineSegment;
        private readonly Line2D line;
        internal Line2DLineSegment2DIntersection(Line2D line, LineSegment2D lineSegment)
        {
            this.lineSegment = lineSegment;
            this.line = line;
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            Point2D lineIntersection = lineSegment.GetLine().GetIntersection(line).Tolerance(tolerance);
            if (!lineSegment.IsOnSegment(lineIntersection).Tolerance(tolerance)) return null;
            return lineIntersection;
        }
    }
}
