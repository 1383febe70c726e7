/*
 * Computes the shortest distance between the first two of the converter's original segments. The
 * starting answer is the least of the four endpoint-to-segment distances. If the two lines have an
 * intersection that lies on both segments, the distance at that point is also considered.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class DistanceToLineSegment<TLineSegment, TPoint>
        where TLineSegment : ILineSegment<TLineSegment, TPoint>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> thisLineSegment;
        private readonly List<TLineSegment> lineSegments;

        /// <summary>
        /// Only the first two originals are used. With fewer than two, Calculate throws on index 1.
        /// </summary>
        public DistanceToLineSegment(ILineSegmentParallel<TLineSegment, TPoint> thisLineSegment)
        {
            this.thisLineSegment = thisLineSegment;
            this.lineSegments = thisLineSegment.GetOriginals().ToList();
        }

        public double Calculate()
        {
            // Each segment's endpoints are measured against the other segment.
            double distMin = System.Math.Min(
                System.Math.Min(
                    lineSegments[0].DistanceToPoint(lineSegments[1].Point1),
                    lineSegments[0].DistanceToPoint(lineSegments[1].Point2)),
                System.Math.Min(
                    lineSegments[1].DistanceToPoint(lineSegments[0].Point1),
                    lineSegments[1].DistanceToPoint(lineSegments[0].Point2)));

            TPoint intersection = thisLineSegment.GetNonParallelLineIntersection(lineSegments[1]);
            // Without an intersection point, only the endpoint distances remain.
            if (intersection == null)
            {
                return distMin;
            }

            // A NaN 1D coordinate for the intersection is handled the same as no intersection.
            if (double.IsNaN(thisLineSegment.TransformPoint(intersection)))
            {
                return distMin;
            }

            // The intersection counts only if it lies on every original within a fixed 10^-6. A
            // crossing beyond either segment's ends falls back to distMin.
            foreach (TLineSegment lineSegment in thisLineSegment.GetOriginals())
            {
                if (!lineSegment.IsOnSegment(intersection).Tolerance(System.Math.Pow(10, -6)))
                {
                    return distMin;
                }
            }

            // The larger of the two distances is small only when the point is close to both
            // segments.
            double distMax = System.Math.Max(
                lineSegments[0].DistanceToPoint(intersection),
                lineSegments[1].DistanceToPoint(intersection));

            if (double.IsNaN(distMax))
            {
                return distMin;
            }

            // Example: segments crossing at their midpoints have positive endpoint distances but a
            // distMax of 0, so 0 is returned.
            return System.Math.Min(distMin, distMax);
        }
    }
}
