/*
 * Intersects an arc with a line segment: the segment's full line cuts the arc, and only the points
 * the segment's IsOnSegment check accepts are returned.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLineSegment2DIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc;
        private readonly LineSegment2D lineSegment;

        internal ArcLineSegment2DIntersection(Arc2D arc, LineSegment2D lineSegment)
        {
            this.arc = arc;
            this.lineSegment= lineSegment;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // A null arc or segment yields an empty list instead of a dereference, so callers can
            // enumerate the result either way.
            if (lineSegment == null || arc == null) return new List<Point2D>();
            IList<Point2D> lineIntersections = arc.GetIntersection(lineSegment.GetLine()).Tolerance(tolerance);
            return lineIntersections.Where(point => lineSegment.IsOnSegment(point).Tolerance(tolerance)).ToList();
        }
    }
}
