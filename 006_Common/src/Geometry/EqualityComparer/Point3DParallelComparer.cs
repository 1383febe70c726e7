/*
 * Treats two 3D vectors as equal when they are parallel within the tolerance. The hash reduces the
 * vector to unit length and orients it to a fixed side, then applies the ordinary point hash. This
 * way, any scalar multiple, including a negative one, hashes like the original vector.
 */
using System.Collections.Generic;

using System;

namespace Common.Geometry.EqualityComparer
{
    public sealed class Point3DParallelComparer : IEqualityComparer<Point3D>
    {
        private readonly Point3DComparer point3DComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        public Point3DParallelComparer()
        {
            point3DComparer = new Point3DComparer(tolerance);
        }

        public Point3DParallelComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            point3DComparer = new Point3DComparer(tolerance);
        }

        public Point3DParallelComparer(double tolerance)
        {
            this.tolerance = tolerance;
            point3DComparer = new Point3DComparer(tolerance);
        }

        public bool Equals(Point3D x, Point3D y)
        {
            // A null x gives false even when y is also null.
            return x != null && x.IsParallel(y, tolerance);
        }

        public int GetHashCode(Point3D obj)
        {
            var xPoint = new Point3D(1, 1, 1);
            var deepCopy = obj.DeepCopy().ConvertToUnitVector();
            // The sign is picked against (1,1,1), or against the x then y axis when orthogonal to it, so v and -v give the same hash.
            var sign = deepCopy.DotProduct(xPoint);
            // Unlike the 2D comparer, the sign here is read from the unit copy, and values within
            // the tolerance of zero count as zero.
            if (System.Math.Abs(sign) <= tolerance)
            {
                sign = deepCopy.DotProduct(new Point3D(1, 0, 0));
            }
            if (System.Math.Abs(sign) <= tolerance)
            {
                sign = deepCopy.DotProduct(new Point3D(0, 1, 0));
            }
            // Example: (1,-1,0) and (-1,1,0) are both orthogonal to (1,1,1). Their x components of
            // the unit vector are 0.707 and -0.707, so only the second is flipped, and both hash
            // as (0.707,-0.707,0).
            if (sign < 0)
            {
                deepCopy = deepCopy.DeepCopy().Scale(-1);
            }
            return point3DComparer.GetHashCode(deepCopy);
        }
    }
}
