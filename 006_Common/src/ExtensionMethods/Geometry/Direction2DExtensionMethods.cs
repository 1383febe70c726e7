/*
 * Works on IDirection objects: it removes duplicate direction vectors by equality or by
 * parallelism, checks parallelism and IsOneDirection0 by passing the directions through to
 * Point2D, and builds unit perpendiculars. The de-duplicating methods keep the first vector seen
 * in each group and compare every new one against all the vectors kept so far.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Common.ExtensionMethods.Geometry {
    public static class Direction2DExtensionMethods {
        public static IEnumerable<Point2D> GetUniqueDirections(
            this IEnumerable<IDirection<Point2D>> directions) {
            List<Point2D> uniqueDirections = new List<Point2D>();
            foreach (IDirection<Point2D> load in directions) {
                if (!uniqueDirections.Any(
                    x => x.Equals(load.GetDirection()))) {
                    uniqueDirections.Add(load.GetDirection());
                }
            }

            return uniqueDirections;
        }

        /// <summary>
        /// Input order decides which vector stands for each parallel group, since only the first
        /// one met is stored and later ones are compared with it alone.
        /// </summary>
        public static IEnumerable<Point2D> GetUniqueParallelDirections(
            this IEnumerable<IDirection<Point2D>> directions) {
            List<Point2D> uniqueDirections = new List<Point2D>();
            foreach (IDirection<Point2D> load in directions) {
                if (!uniqueDirections.Any(
                    x => x.IsParallel(load.GetDirection()))) {
                    uniqueDirections.Add(load.GetDirection());
                }
            }

            return uniqueDirections;
        }

        /// <summary>
        /// Works on lines rather than directions; two lines count as the same when Equals holds
        /// under the default tolerance.
        /// </summary>
        public static IEnumerable<Line2D> GetUniqueLines(
            this IEnumerable<Line2D> lines) {
            List<Line2D> uniqueDirections = new List<Line2D>();
            foreach (Line2D line in lines) {
                if (!uniqueDirections.Any(x => x.Equals(line)
                    .ToleranceDefault())) {
                    uniqueDirections.Add(line);
                }
            }

            return uniqueDirections;
        }

        /// <summary>
        /// Same as the overload above, except that decimalTolerance is passed to IsParallel.
        /// </summary>
        public static IEnumerable<Point2D> GetUniqueParallelDirections(
            this IEnumerable<IDirection<Point2D>> directions,
            int decimalTolerance) {
            List<Point2D> uniqueDirections = new List<Point2D>();
            foreach (IDirection<Point2D> load in directions) {
                if (!uniqueDirections.Any(
                    x => x.IsParallel(load.GetDirection(), decimalTolerance))) {
                    uniqueDirections.Add(load.GetDirection());
                }
            }

            return uniqueDirections;
        }

        /// <summary>
        /// Delegates to the direction's IsOneDirection; the second overload passes decimalTolerance
        /// along.
        /// </summary>
        public static bool IsOneDirection0(this IDirection<Point2D> direction) {
            return direction.GetDirection()
                .IsOneDirection();
        }

        public static bool IsOneDirection0(
            this IDirection<Point2D> direction,
            int decimalTolerance) {
            return direction.GetDirection()
                .IsOneDirection(decimalTolerance);
        }

        public static bool IsParallel(
            this IDirection<Point2D> direction,
            IDirection<Point2D> otherDirection) {
            return direction.GetDirection()
                .IsParallel(otherDirection.GetDirection());
        }

        public static bool IsParallel(
            this IDirection<Point2D> direction,
            IDirection<Point2D> otherDirection,
            int decimalTolerance) {
            return direction.GetDirection()
                .IsParallel(otherDirection.GetDirection(), decimalTolerance);
        }

        public static bool IsParallel(
            this IDirection<Point2D> direction,
            IDirection<Point2D> otherDirection,
            double tolerance) {
            return direction.GetDirection()
                .IsParallel(otherDirection.GetDirection(), tolerance);
        }

        /// <summary>
        /// The direction is turned a quarter turn and scaled to length 1, so the result is a unit
        /// vector whatever the length of the input.
        /// </summary>
        public static Point2D GetDirectionPerpendicularClockwise(
            this IDirection<Point2D> direction) {
            return direction.GetDirection()
                .GetPerpendicularClockwise()
                .ConvertToUnitVector();
        }

        public static Point2D GetDirectionPerpendicularCounterClockwise(
            this IDirection<Point2D> direction) {
            return direction.GetDirection()
                .GetPerpendicularCounterClockwise()
                .ConvertToUnitVector();
        }
    }
}
