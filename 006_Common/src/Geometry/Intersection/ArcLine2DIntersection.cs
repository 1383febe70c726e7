/*
 * Intersects an arc with an unbounded line: the line first cuts the arc's full circle, then each
 * candidate is kept only if the arc's IsOn check accepts it at the same tolerance.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLine2DIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc;
        private readonly Line2D line;

        internal ArcLine2DIntersection(Arc2D arc, Line2D line)
        {
            this.arc = arc;
            this.line = line;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // Zero, one or two points can come back, and a line that finds no circle points yields
            // an empty list before any arc test runs.
            return arc.ToCircle().GetIntersection(line).Tolerance(tolerance)
                .Where(circleIntersection => arc.IsOn(circleIntersection).Tolerance(tolerance))
                .ToList();
        }
    }
}
