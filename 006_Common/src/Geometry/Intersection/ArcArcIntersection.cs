/*
 * Finds where two arcs cross by intersecting their full circles and then keeping only the
 * candidate points that lie on both arcs within the tolerance. Calculate forwards to
 * GetIntersections. Callers reach either one through the ToleranceBuilder from
 * InitializeToleranceBuilder, whose Tolerance call yields the list.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcArcIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc1, arc2;

        internal ArcArcIntersection(Arc2D arc1, Arc2D arc2)
        {
            this.arc1 = arc1;
            this.arc2 = arc2;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            return GetIntersections(tolerance);
        }

        public IList<Point2D> GetIntersections(double tolerance)
        {
            IList<Point2D> circleIntersections = arc1.ToCircle().GetIntersection(arc2.ToCircle()).Tolerance(tolerance);

            return PointOnArcs(circleIntersections, tolerance);
        }

        private IList<Point2D> PointOnArcs(IEnumerable<Point2D> circleIntersections, double tolerance)
        {
            // A candidate survives only if both IsOn checks pass, so a point on one arc's circle
            // that the other arc rejects is dropped. An empty candidate list gives an empty
            // result.
            return circleIntersections.Where(point => arc1.IsOn(point).Tolerance(tolerance) && arc2.IsOn(point).Tolerance(tolerance)).ToList();
        }
    }
}
