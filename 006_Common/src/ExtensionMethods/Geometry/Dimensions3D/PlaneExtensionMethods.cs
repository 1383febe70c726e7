/*
 * Plane helpers over IPlaneExtension values. They remove duplicate planes (all, vertical only or
 * horizontal only), filter a sequence by plane equality or parallel normals, and find the index of
 * the first plane that contains a point or line or equals a given plane. Containment checks are
 * forwarded to Plane with default decimal tolerances: 5 for points, 12 for lines in IsOnPlane, and
 * 6 for lines in IsOnPlaneIndex and for parallel checks.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    public static class PlaneExtensionMethods
    {
        public static IEnumerable<Plane> GetUniquePlanes(this IEnumerable<IPlaneExtension> planes)
        {
            List<Plane> uniquePlanes = new List<Plane>();
            // The Where lambda reads uniquePlanes while the foreach adds to it. Because the query
            // is deferred, each plane is tested against the planes kept so far, so the first of
            // several equal planes wins. Example: A, A′, B with A′ equal to A gives A, B.
            // Materialising the query before the loop would let duplicates through.
            foreach (Plane plane in planes.Select(planeExtension => planeExtension.GetPlane()).Where(plane => !uniquePlanes.Any(x => x.Equals(plane))))
            {
                uniquePlanes.Add(plane);
            }

            return uniquePlanes;
        }

        public static IEnumerable<Plane> GetUniquePlanes(this IEnumerable<IPlaneExtension> planes, int decimalTolerance)
        {
            List<Plane> uniquePlanes = new List<Plane>();
            // Same first-wins deduplication, but comparing with Equals at decimalTolerance.
            foreach (Plane plane in planes.Select(planeExtension => planeExtension.GetPlane()).Where(plane => !uniquePlanes.Any(x => x.Equals(plane, decimalTolerance))))
            {
                uniquePlanes.Add(plane);
            }

            return uniquePlanes;
        }

        public static IEnumerable<Plane> GetUniqueVerticalPlanes(this IEnumerable<IPlaneExtension> planes)
        {
            List<Plane> uniqueVerticalPlanes = new List<Plane>();
            // Non-vertical planes are dropped before the uniqueness test, so the list holds only
            // distinct vertical planes, in first-seen order.
            foreach (Plane plane in planes.Select(line => line.GetPlane()).Where(plane => plane.IsVerticalPlane() && !uniqueVerticalPlanes.Any(x => x.Equals(plane))))
            {
                uniqueVerticalPlanes.Add(plane);
            }

            return uniqueVerticalPlanes;
        }

        public static IEnumerable<Plane> GetUniqueHorizontalPlanes(this IEnumerable<IPlaneExtension> planes)
        {
            List<Plane> uniqueHorizontalPlanes = new List<Plane>();
            // Same pattern, keeping only horizontal planes.
            foreach (Plane plane in planes.Select(line => line.GetPlane()).Where(plane => plane.IsHorizontalPlane() && !uniqueHorizontalPlanes.Any(x => x.Equals(plane))))
            {
                uniqueHorizontalPlanes.Add(plane);
            }

            return uniqueHorizontalPlanes;
        }

        public static IEnumerable<T> GetOnPlane<T>(this IEnumerable<T> planes, Plane plane) where T : IPlaneExtension
        {
            // Equality uses Plane.Equals without a tolerance. The result is a list built at call
            // time.
            return planes.Where(planeExtension => plane.Equals(planeExtension.GetPlane())).ToList();
        }

        public static IEnumerable<T> GetOnPlane<T>(this IEnumerable<T> planes, Plane plane, int decimalTolerance) where T : IPlaneExtension
        {
            return planes.Where(planeExtension => plane.Equals(planeExtension.GetPlane(), decimalTolerance)).ToList();
        }

        public static IEnumerable<T> GetNotOnPlane<T>(this IEnumerable<T> planes, Plane plane) where T : IPlaneExtension
        {
            // Complement of the GetOnPlane overload without tolerance.
            return planes.Where(planeExtension => !plane.Equals(planeExtension.GetPlane())).ToList();
        }

        public static IEnumerable<T> GetParallelToPlane<T>(this IEnumerable<T> planes, Plane plane) where T : IPlaneExtension
        {
            // Compares normal vectors at 6 decimals, so both planes equal to plane and offset
            // parallel planes are included.
            return planes.Where(planeExtension => plane.NormalVector3D.IsParallel(planeExtension.GetPlane().NormalVector3D, 6)).ToList();
        }

        public static IEnumerable<T> GetNotParallelToPlane<T>(this IEnumerable<T> planes, Plane plane) where T : IPlaneExtension
        {
            return planes.Where(planeExtension => !plane.NormalVector3D.IsParallel(planeExtension.GetPlane().NormalVector3D, 6)).ToList();
        }

        public static bool IsOnPlane(this IPlaneExtension plane, IPlaneExtension otherPlane)
        {
            return plane.GetPlane().Equals(otherPlane.GetPlane());
        }

        /// <summary>
        /// Returns the position of the first plane containing point at 5 decimals, counting every
        /// entry, or -1 if none does.
        /// </summary>
        public static int IsOnPlaneIndex(this IEnumerable<IPlaneExtension> planes, Point3D point)
        {
            int index = 0;
            foreach (Plane plane in planes.Select(x => x.GetPlane()))
            {
                if (plane.IsPointOnPlane(point, 5))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        public static int IsOnPlaneIndex(this IEnumerable<IPlaneExtension> planes, ILine3DExtensions line)
        {
            int index = 0;
            foreach (Plane plane in planes.Select(x => x.GetPlane()))
            {
                // Line containment is tested at 6 decimals here, unlike the 12 used by IsOnPlane
                // below.
                if (plane.IsOnPlane(line, 6))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        public static int IsOnPlaneIndex(this IEnumerable<IPlaneExtension> planes, IPlaneExtension planeToCheck)
        {
            int index = 0;
            // Converted once, outside the loop, instead of for every comparison.
            Plane plane1 = planeToCheck.GetPlane();
            foreach (Plane plane in planes.Select(x => x.GetPlane()))
            {
                if (plane.Equals(plane1))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        /// <summary>
        /// Unlike IsOnPlane above, this compares the two planes at the given decimal tolerance.
        /// </summary>
        public static bool IsOnSamePlane(this IPlaneExtension plane, IPlaneExtension otherPlane, int decimalTolerance)
        {
            return plane.GetPlane().Equals(otherPlane.GetPlane(), decimalTolerance);
        }

        public static bool IsOnPlane(this IPlaneExtension plane, ILine3DExtensions line)
        {
            // Line overloads default to 12 decimals; the point overloads below default to 5.
            return plane.GetPlane().IsOnPlane(line.Get3DLine(), 12);
        }

        public static bool IsOnPlane(this IPlaneExtension plane, ILine3DExtensions line, int decimalTolerance)
        {
            return plane.GetPlane().IsOnPlane(line.Get3DLine(), decimalTolerance);
        }

        public static bool IsOnPlane(this IPlaneExtension plane, LineSegment3D lineSegment)
        {
            // The segment is turned into its infinite line first, so only that line's containment
            // is tested.
            return plane.GetPlane().IsOnPlane(lineSegment.Get3DLine(), 12);
        }

        public static bool IsOnPlane(this IPlaneExtension plane, LineSegment3D lineSegment, int decimalTolerance)
        {
            return plane.GetPlane().IsOnPlane(lineSegment.Get3DLine(), decimalTolerance);
        }

        public static bool IsOnPlane(this IPlaneExtension plane, Line3D line)
        {
            return plane.GetPlane().IsOnPlane(line, 12);
        }

        public static bool IsOnPlane(this IPlaneExtension plane, Line3D line, int decimalTolerance)
        {
            return plane.GetPlane().IsOnPlane(line, decimalTolerance);
        }

        public static bool IsOnPlane(this IPlaneExtension plane, Point3D point)
        {
            return plane.GetPlane().IsPointOnPlane(point, 5);
        }

        public static bool IsOnPlane(this IPlaneExtension plane, Point3D point, int decimalTolerance)
        {
            return plane.GetPlane().IsPointOnPlane(point, decimalTolerance);
        }
    }
}
