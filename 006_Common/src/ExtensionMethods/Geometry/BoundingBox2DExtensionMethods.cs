/*
 * Answers bounding-box questions for any IBox2DExtension by taking each object's BoundingBox2D and
 * handing it to the matching BoundingBox2D test. The overloads differ only in tolerance: none, a
 * decimal count or a plain tolerance value. Each is passed through unchanged, except that the
 * point test converts a decimal count first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Common.ExtensionMethods.Geometry {
    using Math = System.Math;
    public static class BoundingBox2DExtensionMethods {
        /// <summary>
        /// Keeps the boxes that boundingBox accepts as inside it. ToList makes the result an
        /// immediate snapshot rather than a lazy query.
        /// </summary>
        public static IEnumerable<T> GetInsideBox2D<T>(
            this IEnumerable<T> boxes,
            BoundingBox2D boundingBox)
            where T : IBox2DExtension {
            return boxes.Where(
                    box => boundingBox.IsBoxInside(
                        box.GetBoundingBox2D()))
                .ToList();
        }

        public static bool IsBoxIntersecting(
            this IBox2DExtension box,
            IBox2DExtension otherBox) {
            return box.GetBoundingBox2D()
                .IsIntersecting(otherBox.GetBoundingBox2D());
        }

        public static bool IsBoxIntersecting(
            this IBox2DExtension box,
            IBox2DExtension otherBox,
            int decimalTolerance) {
            return box.GetBoundingBox2D()
                .IsIntersecting(otherBox.GetBoundingBox2D(), decimalTolerance);
        }

        public static bool IsBoxIntersecting(
            this IBox2DExtension box,
            IBox2DExtension otherBox,
            double tolerance) {
            return box.GetBoundingBox2D()
                .IsIntersecting(otherBox.GetBoundingBox2D(), tolerance);
        }

        /// <summary>
        /// The receiver's box asks IsBoxInside about otherBox, the same order GetInsideBox2D uses
        /// with boundingBox. So this tests otherBox against box, not box against otherBox.
        /// </summary>
        public static bool IsInsideBox(
            this IBox2DExtension box,
            IBox2DExtension otherBox) {
            return box.GetBoundingBox2D()
                .IsBoxInside(otherBox.GetBoundingBox2D());
        }

        public static bool IsInsideBox(
            this IBox2DExtension box,
            IBox2DExtension otherBox,
            int decimalTolerance) {
            return box.GetBoundingBox2D()
                .IsBoxInside(otherBox.GetBoundingBox2D(), decimalTolerance);
        }

        public static bool IsInsideBox(
            this IBox2DExtension box,
            IBox2DExtension otherBox,
            double tolerance) {
            return box.GetBoundingBox2D()
                .IsBoxInside(otherBox.GetBoundingBox2D(), tolerance);
        }

        public static bool IsPointInsideBox(
            this IBox2DExtension box,
            Point2D point) {
            return box.GetBoundingBox2D()
                .IsPointInside(point);
        }

        /// <summary>
        /// The decimal count becomes a tolerance first: 3 gives 10^-3 = 0.001.
        /// </summary>
        public static bool IsPointInsideBox(
            this IBox2DExtension box,
            Point2D point,
            int decimalTolerance) {
            return IsPointInsideBox(box, point, Math.Pow(10, -decimalTolerance));
        }

        public static bool IsPointInsideBox(
            this IBox2DExtension box,
            Point2D point,
            double tolerance) {
            return box.GetBoundingBox2D()
                .IsPointInside(point, tolerance);
        }
    }
}
