/*
 * Tolerance-based equality for 2D points. Equals delegates to Point2D.Equals with the tolerance.
 * The hash combines per-coordinate hashes from a DoubleComparer built with that same tolerance.
 * The tolerance defaults to 1e-6; the integer constructor turns 3 into 0.001.
 */
using System.Collections.Generic;

using Common.Math.Comparer;
using System;

namespace Common.Geometry.EqualityComparer
{
    public sealed class Point2DComparer : IEqualityComparer<Point2D>
    {
        private readonly DoubleComparer doubleComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        public Point2DComparer()
        {
            doubleComparer = new DoubleComparer(tolerance);
        }

        public Point2DComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            doubleComparer = new DoubleComparer(tolerance);
        }

        public Point2DComparer(double tolerance)
        {
            this.tolerance = tolerance;
            doubleComparer = new DoubleComparer(tolerance);
        }

        public bool Equals(Point2D x, Point2D y)
        {
            // A null x gives false even when y is also null.
            return x != null && x.Equals(y, tolerance);
        }

        public int GetHashCode(Point2D obj)
        {
            unchecked
            {
                // Accumulated in a long with seed 17 and factor 23, then folded to an int through
                // long.GetHashCode.
                long hash = 17;
                int xHash = doubleComparer.GetHashCode(obj.X);
                int yHash = doubleComparer.GetHashCode(obj.Y);
                hash = hash * 23 + xHash;
                hash = hash * 23 + yHash;
                return hash.GetHashCode();
            }
        }
    }
}
