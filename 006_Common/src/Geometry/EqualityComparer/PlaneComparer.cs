/*
 * Tolerance-based equality for planes, usable as a hash set or dictionary key comparer. The
 * tolerance defaults to 1e-6, or is 10^-n for an integer n, or is given directly, and it is shared
 * with the inner point comparer. Equals delegates to Plane.Equals. The hash combines a reference
 * point on the plane with the normal, after turning the normal toward the (1,1,1) side so that
 * opposite normals of the same plane hash alike.
 */
using System.Collections.Generic;

using System;



namespace Common.Geometry.EqualityComparer
{
    public sealed class PlaneComparer : IEqualityComparer<Plane>
    {
        private readonly Point3DComparer point3DComparer;
        private readonly double tolerance = System.Math.Pow(10, -6);

        public PlaneComparer()
        {
            point3DComparer = new Point3DComparer(tolerance);
        }

        public PlaneComparer(int decimalTolerance)
        {
            tolerance = System.Math.Pow(10, -decimalTolerance);
            point3DComparer = new Point3DComparer(tolerance);
        }

        public PlaneComparer(double tolerance)
        {
            this.tolerance = tolerance;
            point3DComparer = new Point3DComparer(tolerance);
        }

        public bool Equals(Plane x, Plane y)
        {
            // A null x gives false even when y is also null.
            return x != null && x.Equals(y, tolerance);
        }

        public int GetHashCode(Plane obj)
        {
            var xPoint = new Point3D(1, 1, 1);
            var deepCopy = obj.DeepCopy();
            // The sign is tested on obj but flipped on the copy, so the caller's plane keeps its
            // normal. A dot product of exactly 0 leaves the normal as it is.
            if (obj.NormalVector3D.DotProduct(xPoint) < 0)
            {
                deepCopy.NormalVector3D.Scale(-1);
            }

            unchecked
            {
                long hash = 17;
                int intersectionPointHash = point3DComparer.GetHashCode(IntersectionPoint(deepCopy));
                int normalVectorHash = point3DComparer.GetHashCode(deepCopy.NormalVector3D);
                // The hash is accumulated in a long with seed 17 and factor 23, and folded back to
                // an int through long.GetHashCode.
                hash = hash * 23 + intersectionPointHash;
                hash = hash * 23 + normalVectorHash;
                return hash.GetHashCode();
            }
        }

        /// <summary>
        /// Picks the point used in the hash: the origin if it lies on the plane, otherwise the
        /// plane's intersection, at 6 decimals, with an axis line through the origin. The axis is
        /// chosen by testing the normal against the x axis, then the y axis, falling back to z.
        /// </summary>
        private Point3D IntersectionPoint(Plane plane)
        {
            if (plane.IsPointOnPlane(new Point3D(0, 0, 0), tolerance))
            {
                return new Point3D(0, 0, 0);
            }

            if (!plane.NormalVector3D.IsParallel(new Point3D(1, 0, 0), tolerance))
            {
                return plane.GetIntersectionPoint(Line3D.NewLine().StartPoint(0, 0, 0).Direction(1, 0, 0), 6);
            }
            if (!plane.NormalVector3D.IsParallel(new Point3D(0, 1, 0), tolerance))
            {
                return plane.GetIntersectionPoint(Line3D.NewLine().StartPoint(0, 0, 0).Direction(0, 1, 0), 6);
            }
            return plane.GetIntersectionPoint(Line3D.NewLine().StartPoint(0, 0, 0).Direction(0, 0, 1), 6);
        }
    }
}
