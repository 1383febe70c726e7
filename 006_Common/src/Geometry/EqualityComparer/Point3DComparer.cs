/*
 * Tolerance-based equality for 3D points. Equals delegates to Point3D.Equals with the tolerance.
 * The hash combines the X, Y and Z hashes of a DoubleComparer built with the same tolerance. The
 * default tolerance is 1e-6; the integer constructor gives 10^-n, so PlaneBuilder's 9 means 1e-9.
 */
using System.Collections.Generic;

using Common.Math.Comparer;
using System;

namespace Common.Geometry.EqualityComparer
{
    public sealed class Point3DComparer : IEqualityComparer<Point3D>
    {
        private readonly DoubleComparer doubleComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        public Point3DComparer()
        {
            doubleComparer = new DoubleComparer(tolerance);
        }

        public Point3DComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            doubleComparer = new DoubleComparer(tolerance);
        }

        public Point3DComparer(double tolerance)
        {
            this.tolerance = tolerance;
            doubleComparer = new DoubleComparer(tolerance);
        }

        public bool Equals(Point3D x, Point3D y)
        {
            // A null x gives false even when y is also null.
            return x != null && x.Equals(y, tolerance);
        }

        public int GetHashCode(Point3D obj)
        {
            unchecked
            {
                // The three component hashes are folded in a long with seed 17 and factor 23, then
                // reduced to an int through long.GetHashCode.
                long hash = 17;
                int xHash = doubleComparer.GetHashCode(obj.X);
                int yHash = doubleComparer.GetHashCode(obj.Y);
                int zHash = doubleComparer.GetHashCode(obj.Z);
                hash = hash * 23 + xHash;
                hash = hash * 23 + yHash;
                hash = hash * 23 + zHash;
                return hash.GetHashCode();
            }
        }
    }
}
