/*
 * Finds the single crossing point of two infinite 2D lines, or null when their directions are
 * parallel within the tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLine2DIntersection : ICalculate<Point2D>
    {
        private readonly Line2D line1;
        private readonly Line2D line2;

        internal Line2DLine2DIntersection(Line2D line1, Line2D line2)
        {
            this.line1 = line1;
            this.line2 = line2;
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            if (line1.GetDirection().IsParallel(line2.GetDirection(), tolerance)) return null;
            Point2D vectorBetweenPoints = new Point2D(line2.Point, line1.Point);
            Point2D perpendicularDirection2 = line2.GetDirection().DeepCopy().GetPerpendicularCounterClockwise();
            // This solves perp(d2)·(p1 + t·d1 − p2) = 0 for t. Example: line1 through (0,0) along
            // (1,0) and line2 through (2,−1) along (0,1) give perp (−1,0), t = −2/−1 = 2, and the
            // point (2,0) when GetPointOnLine scales the direction by t.
            double param1 = -perpendicularDirection2.DotProduct(vectorBetweenPoints) /
                            perpendicularDirection2.DotProduct(line1.Direction);
            return line1.GetPointOnLine(param1);
        }
    }
}
