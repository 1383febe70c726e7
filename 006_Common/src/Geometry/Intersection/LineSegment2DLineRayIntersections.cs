/*
 * Wraps the ray-segment intersection as a list for callers that expect a collection. Calculate
 * returns an empty list when there is no crossing and a one-element list otherwise, and the
 * tolerance is supplied through a ToleranceBuilder.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayIntersections : ICalculate<IList<Point2D>>
    {
        private readonly LineRay2D lineRay2D;
        private readonly LineSegment2D lineSegment;

        internal LineSegment2DLineRayIntersections(LineRay2D lineRay2D, LineSegment2D lineSegment)
        {
            this.lineRay2D = lineRay2D;
            this.lineSegment = lineSegment;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            var lst = new List<Point2D>();
            var pt = lineRay2D.GetIntersection(lineSegment as LineSegment2D).Tolerance(tolerance);
            // A null point becomes an empty list, so callers can test Count or Any instead of
            // checking for null.
            if (pt == null) return lst;
            lst.Add(pt);
            return lst;
        }
    }
}
