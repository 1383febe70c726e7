/*
 * Filters collections, and tests pairs of objects, that expose an axis-aligned box through
 * GetBoundingBox3D. Every geometric decision is left to BoundingBox3D's IsIntersecting,
 * IsBoxInside and IsPointInside. Each method first turns its IBox3DExtension operands into
 * BoundingBox3D values and then calls the matching BoundingBox3D test, so these overloads add no
 * rules of their own. Overloads that take an int decimalTolerance pass it on unchanged, and the
 * others use BoundingBox3D's default precision.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    public static class BoundingBox3DExtensionMethods
    {
        /// <summary>
        /// ToList builds the result, so the filter runs once at call time and keeps the input
        /// order. Later changes to the source sequence do not alter the returned collection.
        /// </summary>
        public static IEnumerable<T> GetIntersectingBox3D<T>(this IEnumerable<T> boxes, BoundingBox3D boundingBox) where T : IBox3DExtension
        {
            return boxes.Where(box => boundingBox.IsIntersecting(box.GetBoundingBox3D())).ToList();
        }

        public static IEnumerable<T> GetIntersectingBox3D<T>(this IEnumerable<T> boxes, BoundingBox3D boundingBox, int decimalTolerance) where T : IBox3DExtension
        {
            return boxes.Where(box => boundingBox.IsIntersecting(box.GetBoundingBox3D(), decimalTolerance)).ToList();
        }

        /// <summary>
        /// GetBoundingBox3D is called on the query box once per element, inside the predicate, not
        /// once before filtering.
        /// </summary>
        public static IEnumerable<T> GetIntersectingBox3D<T>(this IEnumerable<T> boxes, IBox3DExtension boundingBox) where T : IBox3DExtension
        {
            return boxes.Where(box => boundingBox.GetBoundingBox3D().IsIntersecting(box.GetBoundingBox3D())).ToList();
        }

        public static IEnumerable<T> GetInsideBox3D<T>(this IEnumerable<T> boxes, BoundingBox3D boundingBox) where T : IBox3DExtension
        {
            return boxes.Where(box => boundingBox.IsBoxInside(box.GetBoundingBox3D())).ToList();
        }

        public static bool IsBoxIntersecting(this IBox3DExtension box, IBox3DExtension otherBox)
        {
            return box.GetBoundingBox3D().IsIntersecting(otherBox.GetBoundingBox3D());
        }

        public static bool IsBoxIntersecting(this IBox3DExtension box, IBox3DExtension otherBox, int decimalTolerance)
        {
            return box.GetBoundingBox3D().IsIntersecting(otherBox.GetBoundingBox3D(), decimalTolerance);
        }

        public static bool IsBoxIntersecting(this IBox3DExtension box, BoundingBox3D otherBox)
        {
            return box.GetBoundingBox3D().IsIntersecting(otherBox);
        }

        public static bool IsBoxIntersecting(this IBox3DExtension box, BoundingBox3D otherBox, int decimalTolerance)
        {
            return box.GetBoundingBox3D().IsIntersecting(otherBox, decimalTolerance);
        }

        /// <summary>
        /// box is the receiver of BoundingBox3D.IsBoxInside and otherBox is the argument.
        /// GetInsideBox3D uses the same order, with the query box as receiver and each element's
        /// box as argument.
        /// </summary>
        public static bool IsBoxInside(this IBox3DExtension box, IBox3DExtension otherBox)
        {
            return box.GetBoundingBox3D().IsBoxInside(otherBox.GetBoundingBox3D());
        }

        public static bool IsBoxInside(this IBox3DExtension box, IBox3DExtension otherBox, int decimalTolerance)
        {
            return box.GetBoundingBox3D().IsBoxInside(otherBox.GetBoundingBox3D(), decimalTolerance);
        }

        public static bool IsPointInsideBox(this IBox3DExtension box, Point3D point)
        {
            return box.GetBoundingBox3D().IsPointInside(point);
        }

        public static bool IsPointInsideBox(this IBox3DExtension box, Point3D point, int decimalTolerance)
        {
            return box.GetBoundingBox3D().IsPointInside(point, decimalTolerance);
        }
    }
}
