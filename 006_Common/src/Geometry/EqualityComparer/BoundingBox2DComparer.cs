/*
 * Compares two-dimensional bounding boxes within a tolerance so they can be used in hashed
 * collections. Equals defers to the box's own tolerance comparison. GetHashCode combines
 * Point2DComparer hashes of the minimum and maximum corners, and that comparer is built with the
 * same tolerance.
 */
using System.Collections.Generic;

namespace Common.Geometry.EqualityComparer
{
    public sealed class BoundingBox2DComparer : IEqualityComparer<BoundingBox2D>
    {
        private readonly Point2DComparer point2DComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        

        public BoundingBox2DComparer()
        {
            point2DComparer = new Point2DComparer(tolerance);
        }

        public BoundingBox2DComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            point2DComparer = new Point2DComparer(tolerance);
        }

        public BoundingBox2DComparer(double tolerance)
        {
            this.tolerance = tolerance;
            point2DComparer = new Point2DComparer(tolerance);
        }

        public bool Equals(BoundingBox2D x, BoundingBox2D y)
        {
            if (x == null) return false;
            return x.Equals(y, tolerance);
        }

        public int GetHashCode(BoundingBox2D obj)
        {
            // Doubling the maximum-corner hash keeps swapped corners apart: corner hashes 5 and 7
            // give 5 + 14 = 19, while 7 and 5 give 7 + 10 = 17.
            return point2DComparer.GetHashCode(obj.MinimumPoint) + 2 * point2DComparer.GetHashCode(obj.MaximumPoint);
        }
    }
}
