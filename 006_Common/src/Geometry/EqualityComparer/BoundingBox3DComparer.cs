/*
 * Compares three-dimensional bounding boxes within a tolerance for hashed collections. Equals
 * defers to the box's own tolerance comparison, and GetHashCode combines Point3DComparer hashes of
 * the two corners.
 */
using System.Collections.Generic;

namespace Common.Geometry.EqualityComparer
{
    public sealed class BoundingBox3DComparer : IEqualityComparer<BoundingBox3D>
    {
        private readonly Point3DComparer point3DComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        

        public BoundingBox3DComparer()
        {
            point3DComparer = new Point3DComparer(tolerance);
        }

        public BoundingBox3DComparer(int decimalTolerance)
        {
            // A decimalTolerance of 3 gives 10^-3 = 0.001. The point comparer gets the same value,
            // so hashing and equality share one tolerance.
            tolerance = System.Math.Pow(10, -decimalTolerance);
            point3DComparer = new Point3DComparer(tolerance);
        }

        public BoundingBox3DComparer(double tolerance)
        {
            this.tolerance = tolerance;
            point3DComparer = new Point3DComparer(tolerance);
        }

        public bool Equals(BoundingBox3D x, BoundingBox3D y)
        {
            // A null x returns false whatever y is; otherwise y is passed unchanged to x.Equals.
            if (x == null) return false;
            return x.Equals(y, tolerance);
        }

        public int GetHashCode(BoundingBox3D obj)
        {
            return point3DComparer.GetHashCode(obj.MinimumPoint) + 2 * point3DComparer.GetHashCode(obj.MaximumPoint);
        }
    }
}
