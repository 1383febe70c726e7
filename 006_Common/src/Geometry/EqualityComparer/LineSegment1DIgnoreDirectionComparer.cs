/*
 * Compares one-dimensional line segments within a tolerance regardless of which endpoint comes
 * first. Equals uses EqualsIgnoreDirection, and GetHashCode hashes the smaller and then the larger
 * endpoint, so a segment and its reverse share a hash.
 */
using System.Collections.Generic;
using Common.Math.Comparer;

namespace Common.Geometry.EqualityComparer
{
    public sealed class LineSegment1DIgnoreDirectionComparer : IEqualityComparer<LineSegment1D>
    {
        private readonly DoubleComparer doubleComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        

        public LineSegment1DIgnoreDirectionComparer()
        {
            doubleComparer = new DoubleComparer(tolerance);
        }

        public LineSegment1DIgnoreDirectionComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            doubleComparer = new DoubleComparer(tolerance);
        }

        public LineSegment1DIgnoreDirectionComparer(double tolerance)
        {
            this.tolerance = tolerance;
            doubleComparer = new DoubleComparer(tolerance);
        }

        public bool Equals(LineSegment1D x, LineSegment1D y)
        {
            if (x == null) return false;
            return x.EqualsIgnoreDirection(y).Tolerance(tolerance);
        }

        public int GetHashCode(LineSegment1D obj)
        {
            long hash = 17;
            // Taking Min then Max makes the hash order-free: endpoints 4 and 1, or 1 and 4, both
            // feed h(1) and then h(4) into 17*23 + h(1), times 23 plus h(4), summed in a long.
            var min = doubleComparer.GetHashCode(obj.Min());
            var max = doubleComparer.GetHashCode(obj.Max());
            hash = hash * 23 + min;
            hash = hash * 23 + max;
            return hash.GetHashCode();
        }
    }
}
