/*
 * Compares three-dimensional line segments as directed segments within a tolerance. Equals defers
 * to EqualLineSegments, and GetHashCode hashes Point1 then Point2 through a Point3DComparer built
 * with the same tolerance.
 */
using System.Collections.Generic;

namespace Common.Geometry.EqualityComparer
{
    public sealed class LineSegment3DComparer : IEqualityComparer<LineSegment3D>
    {
        private readonly double tolerance = System.Math.Pow(10, -6);
        

        private readonly Point3DComparer point3DComparer;

        public LineSegment3DComparer()
        {
            point3DComparer = new Point3DComparer(tolerance);
        }

        /// <summary>
        /// A decimalTolerance of 6 gives 10^-6, the same value as the field default.
        /// </summary>
        public LineSegment3DComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            point3DComparer = new Point3DComparer(tolerance);
        }

        public LineSegment3DComparer(double tolerance)
        {
            this.tolerance = tolerance;
            point3DComparer = new Point3DComparer(tolerance);
        }

        public bool Equals(LineSegment3D lineSegment1, LineSegment3D lineSegment2)
        {
            if (lineSegment1 == null) return false;
            return lineSegment1.EqualLineSegments(lineSegment2).Tolerance(tolerance);
        }

        public int GetHashCode(LineSegment3D lineSegment)
        {
            // Point1 is mixed in first and multiplied by 23 again, so swapping the points changes
            // the hash, in step with the directed Equals.
            long hash = 17;
            var pointHashX = point3DComparer.GetHashCode(lineSegment.Point1);
            var pointHashY = point3DComparer.GetHashCode(lineSegment.Point2);
            hash = hash * 23 + pointHashX;
            hash = hash * 23 + pointHashY;
            return hash.GetHashCode();
        }
    }
}
