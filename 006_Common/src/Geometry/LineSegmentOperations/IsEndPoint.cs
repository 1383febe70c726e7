/*
 * Reports whether a point coincides with either end of a segment, working in the segment's 1D
 * coordinate. The first value from GetPoints is compared with the segment's Point1 and Point2
 * within the tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;
using System;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class IsEndPoint<TLineSegment> : ICalculate<bool>
    {
        private readonly ILineSegmentPoint<TLineSegment> lineSegmentPoint;

        public IsEndPoint(ILineSegmentPoint<TLineSegment> lineSegmentPoint)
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
            // No points returned means the result is false.
            if (!points.Any())
            {
                return false;
            }

            LineSegment1D lineSegment = lineSegmentPoint.GetLineSegment();
            double point = points[0];

            // Example: segment [2,6] with tolerance 0.01 matches 6.005 at Point2, and 4 matches
            // neither end. The comparison is strict, so a gap of exactly the tolerance is not a
            // match.
            if (System.Math.Abs(point - lineSegment.Point1) < tolerance)
            {
                return true;
            }

            if (System.Math.Abs(point - lineSegment.Point2) < tolerance)
            {
                return true;
            }

            return false;
        }
    }
}
