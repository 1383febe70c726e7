/*
 * Intersects a circle with a line segment by cutting the circle with the segment's full line, then
 * keeping only the points the segment's IsOnSegment check accepts.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLineSegment2DIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Circle2D circle;
        private readonly LineSegment2D lineSegment2D;

        internal CircleLineSegment2DIntersection(Circle2D circle, LineSegment2D lineSegment2D)
        {
            this.circle = circle;
            this.lineSegment2D = lineSegment2D;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            var lineIntersections = circle.GetIntersection(lineSegment2D.GetLine()).Tolerance(tolerance);
            // Surviving points go into a set whose comparer uses the tolerance, so candidates it
            // treats as equal, such as a repeated tangent root, appear once in the returned list.
            var result = new HashSet<Point2D>(new Point2DComparer(tolerance));
            foreach (var point in lineIntersections)
            {
                if (lineSegment2D.IsOnSegment(point).Tolerance(tolerance)) result.Add(point);
            }

            return result.ToList();
        }
    }
}
