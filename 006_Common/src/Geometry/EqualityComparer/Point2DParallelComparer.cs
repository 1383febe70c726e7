/*
 * Treats two 2D vectors as equal when they are parallel within the tolerance, so scalar multiples
 * such as v and -2v match. For the hash, the vector is reduced to unit length and turned to a
 * fixed side, so parallel vectors reach the same unit vector before the ordinary point hash is
 * applied.
 */
using System.Collections.Generic;

using System;

namespace Common.Geometry.EqualityComparer
{
    public sealed class Point2DParallelComparer : IEqualityComparer<Point2D>
    {
        private readonly Point2DComparer point2DComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        public Point2DParallelComparer()
        {
            point2DComparer = new Point2DComparer(tolerance);
        }

        public Point2DParallelComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            point2DComparer = new Point2DComparer(tolerance);
        }

        public Point2DParallelComparer(double tolerance)
        {
            this.tolerance = tolerance;
            point2DComparer = new Point2DComparer(tolerance);
        }

        public bool Equals(Point2D x, Point2D y)
        {
            // A null x gives false even when y is also null.
            return x != null && x.IsParallel(y, tolerance);
        }

        public int GetHashCode(Point2D obj)
        {
            var xPoint = new Point2D(1, 1);
            var deepCopy = obj.DeepCopy().ConvertToUnitVector();
            // The sign test uses the original vector; a dot product of zero falls back to the sign
            // of the x component.
            var dotProduct = obj.DotProduct(xPoint);
            // Example: (2,-2) has a dot product of 0 with (1,1) and an x of 2, so it is kept as
            // (0.707,-0.707). (-2,2) also has a dot product of 0 but an x of -2, so it is flipped
            // to the same unit vector.
            if (dotProduct < 0 || (dotProduct == 0 && obj.DotProduct(new Point2D(1, 0)) < 0))
            {
                deepCopy = deepCopy.DeepCopy().Scale(-1);
            }
            return point2DComparer.GetHashCode(deepCopy);
        }
    }
}
