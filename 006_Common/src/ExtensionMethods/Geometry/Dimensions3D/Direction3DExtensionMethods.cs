/*
 * Compares and removes duplicates among direction vectors taken from IDirection<Point3D> objects
 * through GetDirection. The vector tests themselves are left to Point3D's IsParallel and
 * IsPerpendicular. Overloads without a precision argument pass 6 decimal places.
 */
using Common.Geometry;
using Common.Interfaces.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    using Math = System.Math;
    public static class Direction3DExtensionMethods
    {
        /// <summary>
        /// Keeps the first occurrence of each direction, in input order, using Point3D.Equals with
        /// no tolerance. Each item is checked against every direction kept so far, so the work
        /// grows with the square of the count.
        /// </summary>
        public static IEnumerable<Point3D> GetUniqueDirections(this IEnumerable<IDirection<Point3D>> directions)
        {
            List<Point3D> uniqueDirections = new List<Point3D>();
            foreach (var d in directions)
            {
                if (!uniqueDirections.Any(x => x.Equals(d.GetDirection())))
                {
                    uniqueDirections.Add(d.GetDirection());
                }
            }

            return uniqueDirections;
        }

        /// <summary>
        /// A direction is kept only if it is not parallel, at 6 decimals, to any direction already
        /// kept, so the first member of each parallel family represents it. Because the test uses a
        /// tolerance, the outcome can depend on input order.
        /// </summary>
        public static IEnumerable<Point3D> GetUniqueParallelDirections(this IEnumerable<IDirection<Point3D>> directions)
        {
            List<Point3D> uniqueDirections = new List<Point3D>();
            foreach (var d in directions)
            {
                if (!uniqueDirections.Any(x => x.IsParallel(d.GetDirection(), 6)))
                {
                    uniqueDirections.Add(d.GetDirection());
                }
            }

            return uniqueDirections;
        }

        public static bool IsParallel(this IDirection<Point3D> direction, IDirection<Point3D> otherDirection)
        {
            return direction.GetDirection().IsParallel(otherDirection.GetDirection(), 6);
        }

        public static bool IsParallel(this IDirection<Point3D> direction, Point3D otherDirection)
        {
            return direction.GetDirection().IsParallel(otherDirection, 6);
        }

        public static bool IsParallel(this IDirection<Point3D> direction, IDirection<Point3D> otherDirection, int decimalTolerance)
        {
            // Converts decimal places to an absolute tolerance: 6 gives 10^-6 = 0.000001. Math.Pow
            // returns double, so this call resolves to the double overload below and does not
            // recurse.
            return IsParallel(direction, otherDirection, Math.Pow(10, -decimalTolerance));
        }

        public static bool IsParallel(this IDirection<Point3D> direction, IDirection<Point3D> otherDirection, double tolerance)
        {
            return direction.GetDirection().IsParallel(otherDirection.GetDirection(), tolerance);
        }

        public static bool IsPerpendicular(this IDirection<Point3D> direction, IDirection<Point3D> otherDirection)
        {
            return direction.GetDirection().IsPerpendicular(otherDirection.GetDirection(), 6);
        }

        public static bool IsPerpendicular(this IDirection<Point3D> direction, IDirection<Point3D> otherDirection, int decimalTolerance)
        {
            return direction.GetDirection().IsPerpendicular(otherDirection.GetDirection(), decimalTolerance);
        }
    }
}
