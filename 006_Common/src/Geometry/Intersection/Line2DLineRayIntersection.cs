/*
 * Intersects an infinite line with a ray in two forms. The first intersects the line with the
 * ray's full line and keeps the point only if the ray accepts it. The second wraps the
 * single-point intersection from line.GetIntersection(lineRay2D) as a list of zero or one points.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLineRayIntersection : ICalculate<Point2D>
    {
        private readonly Line2D line;
        private readonly LineRay2D lineRay2D;
        internal Line2DLineRayIntersection(Line2D line, LineRay2D lineRay2D)
        {
            this.line = line;
            this.lineRay2D = lineRay2D;
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            Line2D lineSegmentAsLine = lineRay2D.GetLine();
            Point2D lineIntersection = line.GetIntersection(lineSegmentAsLine).Tolerance(tolerance);
            // A crossing that falls on the ray's line but not on the ray itself yields null.
            if (!lineRay2D.IsOn(lineIntersection).Tolerance(tolerance)) return null;
            return lineIntersection;
        }
    }

    /// <summary>
    /// Returns an empty list when line.GetIntersection(lineRay2D) yields null and a one-element
    /// list otherwise, so callers that expect IList results can handle rays like the other shapes.
    /// </summary>
    internal sealed class Line2DLineRayIntersections : ICalculate<IList<Point2D>>
    {
        private readonly Line2D line;
        private readonly LineRay2D lineRay2D;
        internal Line2DLineRayIntersections(Line2D line, LineRay2D lineRay2D)
        {
            this.line = line;
            this.lineRay2D = lineRay2D;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            List<Point2D> result = new List<Point2D>();
            Point2D lineIntersection = line.GetIntersection(lineRay2D).Tolerance(tolerance);
            if (lineIntersection == null) return result;
            result.Add(lineIntersection);
            return result;
        }
    }
}
