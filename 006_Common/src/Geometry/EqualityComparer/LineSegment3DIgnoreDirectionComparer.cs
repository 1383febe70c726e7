/*
 * Compares three-dimensional line segments within a tolerance regardless of direction. Equals
 * flips a copy of y when it points against x, then runs the directed EqualLineSegments.
 * GetHashCode orients a copy of the segment against the fixed direction (1, 1, 1) and combines the
 * point hashes smaller first, so reversed segments share a hash.
 */
using System.Collections.Generic;

namespace Common.Geometry.EqualityComparer
{
    public sealed class LineSegment3DIgnoreDirectionComparer : IEqualityComparer<LineSegment3D>
    {
        private readonly Point3DComparer point3DComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        

        public LineSegment3DIgnoreDirectionComparer()
        {
            point3DComparer = new Point3DComparer(tolerance);
        }

        public LineSegment3DIgnoreDirectionComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            point3DComparer = new Point3DComparer(tolerance);
        }

        public LineSegment3DIgnoreDirectionComparer(double tolerance)
        {
            this.tolerance = tolerance;
            point3DComparer = new Point3DComparer(tolerance);
        }

        public bool Equals(LineSegment3D x, LineSegment3D y)
        {
            if (x == null) return false;
            if (y == null) return false;
            var yCopy = y;
            // A y pointing against x is flipped on a copy before the directed comparison, and y
            // itself is left unchanged.
            if (x.GetDirection().DotProduct(y.GetDirection()) < 0) yCopy = y.DeepCopy().SwitchDirection();
            return x.EqualLineSegments(yCopy).Tolerance(tolerance);
        }

        public int GetHashCode(LineSegment3D obj)
        {
            // Direction (0, 0, -2) has dot product -2 with (1, 1, 1), so the hash is taken from a
            // switched copy, and obj is left as it is.
            var startDirection = new Point3D(1, 1, 1);
            var copy = obj.DeepCopy();
            if (obj.GetDirection().DotProduct(startDirection) < 0)
                copy = copy.DeepCopy().SwitchDirection();

            long hash = 17;
            var pointHashX = point3DComparer.GetHashCode(copy.Point1);
            var pointHashY = point3DComparer.GetHashCode(copy.Point2);
            // Ordering the two hashes by size gives the same result for either point order.
            hash = hash * 23 + System.Math.Min(pointHashX, pointHashY);
            hash = hash * 23 + System.Math.Max(pointHashX, pointHashY);
            return hash.GetHashCode();
        }
    }
}
