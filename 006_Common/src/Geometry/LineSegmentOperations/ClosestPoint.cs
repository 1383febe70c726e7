/*
 * Clamps the first point's 1D coordinate into the range of the first segment from the converter
 * and converts the result back to a TPoint.
 */
using System;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class ClosestPoint<TLineSegment, TPoint>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentPoint;

        public ClosestPoint(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentPoint)
        {
            this.lineSegmentPoint = lineSegmentPoint;
        }

        public TPoint Calculate()
        {
            double point = lineSegmentPoint.GetPoints1D()[0];
            // The tolerance is fixed at 10^-9 here, so no caller tolerance reaches this
            // calculation.
            LineSegment1D lineSegment = lineSegmentPoint.GetLineSegments(System.Math.Pow(10, -9))[0];
            double pointMin = lineSegment.Min();
            double pointMax = lineSegment.Max();

            // Example: with range [2,5], a coordinate of 1 becomes 2, 7 becomes 5, and 3 is
            // returned unchanged.
            if (point < pointMin)
            {
                return lineSegmentPoint.TransformPoint(pointMin);
            }

            if (pointMax < point)
            {
                return lineSegmentPoint.TransformPoint(pointMax);
            }

            return lineSegmentPoint.TransformPoint(point);
        }
    }
}
