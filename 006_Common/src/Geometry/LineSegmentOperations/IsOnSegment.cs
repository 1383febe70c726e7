/*
 * Reports whether a point falls within a segment's range in the segment's 1D coordinate, allowing
 * the tolerance beyond either end. The point is the first value from GetPoints.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class IsOnSegment<TLineSegment> : ICalculate<bool>
    {
        private readonly ILineSegmentPoint<TLineSegment> lineSegmentPoint;

        public IsOnSegment(ILineSegmentPoint<TLineSegment> lineSegmentPoint)
        {
            this.lineSegmentPoint = lineSegmentPoint;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            var points = lineSegmentPoint.GetPoints(tolerance);
            // No points returned is treated as off the segment.
            if (!points.Any())
            {
                return false;
            }

            LineSegment1D lineSegment = lineSegmentPoint.GetLineSegment();
            double point = points[0];

            // Example: for segment [2,6] and tolerance 0.1, 1.95 passes this check while 1.85
            // fails it. Then 6.05 passes the upper check and 6.2 does not. Both comparisons are
            // strict.
            if (point + tolerance < lineSegment.Min())
            {
                return false;
            }

            if (point < tolerance + lineSegment.Max())
            {
                return true;
            }

            return false;
        }
    }
}
