/*
 * Compares two-dimensional line segments within a tolerance while ignoring direction. Equals uses
 * EqualsIgnoreDirection. GetHashCode first orients a copy against the fixed direction (1, 1), then
 * combines the two point hashes smaller first, so a segment and its reverse get one hash.
 */
using System.Collections.Generic;

namespace Common.Geometry.EqualityComparer
{
    public sealed class LineSegment2DIgnoreDirectionComparer : IEqualityComparer<LineSegment2D>
    {
        private readonly Point2DComparer point2DComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        

        public LineSegment2DIgnoreDirectionComparer()
        {
            point2DComparer = new Point2DComparer(tolerance);
        }

        public LineSegment2DIgnoreDirectionComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            point2DComparer = new Point2DComparer(tolerance);
        }

        public LineSegment2DIgnoreDirectionComparer(double tolerance)
        {
            this.tolerance = tolerance;
            point2DComparer = new Point2DComparer(tolerance);
        }

        public bool Equals(LineSegment2D lineSegment1, LineSegment2D lineSegment2)
        {
            if (lineSegment1 == null) return false;
            if (lineSegment2 == null) return false;
            return lineSegment1.EqualsIgnoreDirection(lineSegment2).Tolerance(tolerance);
        }

        public int GetHashCode(LineSegment2D obj)
        {
            // A direction whose dot product with (1, 1) is negative, such as (-1, 0) giving -1, is
            // switched on a copy, so obj itself is left untouched.
            var startDirection = new Point2D(1, 1);
            var copy = obj.DeepCopy();
            if (obj.GetDirection().DotProduct(startDirection) < 0)
                copy = copy.DeepCopy().SwitchDirection();

            long hash = 17;
            var pointHashX = point2DComparer.GetHashCode(copy.Point1);
            var pointHashY = point2DComparer.GetHashCode(copy.Point2);
            // Min then Max makes the sum independent of which point hash came from Point1.
            hash = hash * 23 + System.Math.Min(pointHashX, pointHashY);
            hash = hash * 23 + System.Math.Max(pointHashX, pointHashY);
            return hash.GetHashCode();
        }
    }
}
