/*
 * Intersects a 3D line with a 3D segment: it first finds the crossing with the segment's full
 * line, then returns it only when the segment's IsOnSegment check accepts it, and null otherwise.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line3DLineSegment3DIntersection : ICalculate<Point3D>
    {
        private readonly LineSegment3D lineSegment;
        private readonly Line3D line;
        internal Line3DLineSegment3DIntersection(Line3D line, LineSegment3D lineSegment)
        {
            this.lineSegment = lineSegment;
            this.line = line;
        }

        public IToleranceBuilder<Point3D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point3D>(this);
        }

        public Point3D Calculate(double tolerance)
        {
            Point3D lineIntersection = line.GetIntersection(lineSegment.Get3DLine(), tolerance);
            // A null from the line–line step returns here, before IsOnSegment would be handed a
            // null point.
            if (lineIntersection == null) return null;
            if (!lineSegment.IsOnSegment(lineIntersection).Tolerance(tolerance)) return null;
            return lineIntersection;
        }
    }
}
