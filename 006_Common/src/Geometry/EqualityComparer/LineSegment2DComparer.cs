/*
 * Compares two-dimensional line segments as directed segments within a tolerance. Equals rejects a
 * null on either side and then uses EqualLineSegments. GetHashCode hashes Point1 then Point2
 * through a Point2DComparer that shares the tolerance.
 */
using System.Collections.Generic;

namespace Common.Geometry.EqualityComparer
{
    public sealed class LineSegment2DComparer : IEqualityComparer<LineSegment2D>
    {
        private readonly Point2DComparer point2DComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);



        public LineSegment2DComparer()
        {
            point2DComparer = new Point2DComparer(tolerance);
        }

        public LineSegment2DComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            point2DComparer = new Point2DComparer(tolerance);
        }

        public LineSegment2DComparer(double tolerance)
        {
            this.tolerance = tolerance;
            point2DComparer = new Point2DComparer(tolerance);
        }

        public bool Equals(LineSegment2D lineSegment1, LineSegment2D lineSegment2)
        {
            if (lineSegment1 == null) return false;
            if (lineSegment2 == null) return false;
            return lineSegment1.EqualLineSegments(lineSegment2).Tolerance(tolerance);
        }

        public int GetHashCode(LineSegment2D lineSegment)
        {
            // Point order matters: point hashes 1 and 2 give (391 + 1) * 23 + 2 = 9018, but
            // reversed they give (391 + 2) * 23 + 1 = 9040. The sums are kept in a long and folded
            // to int at the end.
            long hash = 17;
            var pointHashX = point2DComparer.GetHashCode(lineSegment.Point1);
            var pointHashY = point2DComparer.GetHashCode(lineSegment.Point2);
            hash = hash * 23 + pointHashX;
            hash = hash * 23 + pointHashY;
            return hash.GetHashCode();
        }
    }
}
