/*
 * Intersects two rays in two forms. The first intersects their supporting lines and keeps the
 * crossing only when both rays accept it, otherwise returning null. The second wraps the result of
 * lineRay1.GetIntersection(lineRay2) as a list of zero or one points for callers working with
 * IList results.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineRaysIntersection : ICalculate<Point2D>
    {
        private readonly LineRay2D lineRay1;
        private readonly LineRay2D lineRay2;
        internal LineRaysIntersection(LineRay2D lineRay1, LineRay2D lineRay2)
        {
            this.lineRay1 = lineRay1;
            this.lineRay2 = lineRay2;
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            // A null second ray returns null before its supporting line is requested.
            if (lineRay2 == null) return null;
            Line2D lineSegment1AsLine = lineRay1.GetLine();
            Line2D lineSegment2AsLine = lineRay2.GetLine();
            Point2D lineIntersection = lineSegment1AsLine.GetIntersection(lineSegment2AsLine).Tolerance(tolerance);
            // The crossing must lie on both rays. Each check rejects the point if it sits on that
            // ray's line but not on the ray itself.
            if (!lineRay1.IsOn(lineIntersection).Tolerance(tolerance)) return null;
            if (!lineRay2.IsOn(lineIntersection).Tolerance(tolerance)) return null;
            return lineIntersection;
        }
    }

    /// <summary>
    /// Returns an empty list when lineRay1.GetIntersection(lineRay2) yields null and a one-element
    /// list otherwise.
    /// </summary>
    internal sealed class LineRaysIntersections : ICalculate<IList<Point2D>>
    {
        private readonly LineRay2D lineRay1;
        private readonly LineRay2D lineRay2;
        internal LineRaysIntersections(LineRay2D lineRay1, LineRay2D lineRay2)
        {
            this.lineRay1 = lineRay1;
            this.lineRay2 = lineRay2;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            List<Point2D> result = new List<Point2D>();
            Point2D lineIntersection = lineRay1.GetIntersection(lineRay2).Tolerance(tolerance);
            if (lineIntersection == null) return result;
            result.Add(lineIntersection);
            return result;
        }
    }
}
