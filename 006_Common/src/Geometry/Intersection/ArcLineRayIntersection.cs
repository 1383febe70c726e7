/*
 * Intersects an arc with a ray by first intersecting the ray's supporting line with the arc, then
 * keeping only the points the ray's IsOn check accepts at the same tolerance.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLineRayIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc;
        private readonly LineRay2D lineRay2D;

        internal ArcLineRayIntersection(Arc2D arc, LineRay2D lineRay2D)
        {
            this.arc = arc;
            this.lineRay2D = lineRay2D;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            IList<Point2D> lineIntersections = lineRay2D.GetLine().GetIntersection(arc).Tolerance(tolerance);

            // The set uses a comparer built with the tolerance, so candidates that the comparer
            // treats as equal are stored once and appear once in the returned list.
            HashSet<Point2D> result = new HashSet<Point2D>(new Point2DComparer(tolerance));
            foreach (var point in lineIntersections)
            {
                if (lineRay2D.IsOn(point).Tolerance(tolerance)) result.Add(point);
            }

            return result.ToList();
        }
    }
}
