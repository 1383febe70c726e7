using System.Collections.Generic;
using Common.Math.Comparer;

namespace Common.Geometry.EqualityComparer
{
    /// <summary>
    /// Equality here ignores direction and the hash orders the endpoint hashes, so reversed segments
    /// compare equal and hash alike.
    /// </summary>
    public sealed class LineSegment1DComparer : IEqualityComparer<LineSegment1D>
    {
        private readonly DoubleComparer doubleComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        

        public LineSegment1DComparer()
        {
            doubleComparer = new DoubleComparer(tolerance);
        }

        public LineSegment1DComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            doubleComparer = new DoubleComparer(tolerance);
        }

        public LineSegment1DComparer(double tolerance)
        {
            this.tolerance = tolerance;
            doubleComparer = new DoubleComparer(tolerance);
        }

        public bool Equals(LineSegment1D x, LineSegment1D y)
        {
            // A null first argument never compares equal.
            if (x == null) return false;
            return x.EqualsIgnoreDirection(y).Tolerance(tolerance);
        }

        public int GetHashCode(LineSegment1D obj)
        {
            // Combines endpoint hashes, smaller first, as 17*23+h1 then *23+h2 in a long, so the intermediate
            // result does not overflow int.
            long hash = 17;
            var hashCode1 = doubleComparer.GetHashCode(obj.Point1);
            var hashCode2 = doubleComparer.GetHashCode(obj.Point2);
            if (hashCode1 > hashCode2) { var swap = hashCode1; hashCode1 = hashCode2; hashCode2 = swap; }
            hash = hash * 23 + hashCode1;
            hash = hash * 23 + hashCode2;
            return hash.GetHashCode();
        }
    }
}
