/*
 * Intersects an arc with a circle by treating the arc as its full circle, running the
 * circle–circle intersection, and filtering the candidates to those lying on the arc within the
 * tolerance.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcCircleIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc;
        private readonly Circle2D circle;

        internal ArcCircleIntersection(Arc2D arc, Circle2D circle)
        {
            this.arc = arc;
            this.circle = circle;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // The given circle is the receiver and the arc's circle is the argument. Only the arc
            // needs the IsOn filter afterwards, because every point on the full circle counts.
            IList<Point2D> circleIntersections = circle.GetIntersection(arc.ToCircle()).Tolerance(tolerance);

            return PointOnArc(circleIntersections, tolerance);
        }

        private IList<Point2D> PointOnArc(IEnumerable<Point2D> circleIntersections, double tolerance)
        {
            return circleIntersections.Where(point => arc.IsOn(point).Tolerance(tolerance)).ToList();
        }
    }
}
