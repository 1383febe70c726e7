/*
 * Works on ILine2DExtensions objects: it filters those lying on a given line, removes duplicate
 * lines under a tolerance, and tests and solves the intersection of two unbounded lines.
 * GetIndefiniteIntersection returns a point only when the directions are not parallel.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Common.ExtensionMethods.Geometry {
    public static class Line2DExtensionMethods {
        /// <summary>
        /// The Where is lazy and compares each object's line with line under the default tolerance
        /// only when the result is enumerated.
        /// </summary>
        public static IEnumerable<T> GetOnLine<T>(
            this IEnumerable<T> objects,
            Line2D line)
            where T : ILine2DExtensions {
            return objects.Where(otherLine => line.Equals(otherLine.GetLine())
                .ToleranceDefault());
        }

        public static IEnumerable<T> GetOnLine<T>(
            this IEnumerable<T> objects,
            Line2D line,
            int decimalTolerance)
            where T : ILine2DExtensions {
            return objects.Where(otherLine => line.Equals(otherLine.GetLine())
                .Tolerance(decimalTolerance));
        }

        public static IEnumerable<Line2D> GetUniqueLines(
            this IEnumerable<ILine2DExtensions> lines) {
            List<Line2D> uniqueLines = new List<Line2D>();
            // The Where reads uniqueLines while the loop fills it, so each line is tested against
            // the lines already added. This relies on the query staying lazy: forcing it into a
            // list first would compare every line with an empty list.
            foreach (Line2D line in lines.Select(line => line.GetLine())
                                         .Where(line => !uniqueLines.Any(
                                                    x => x.Equals(line)
                                                        .ToleranceDefault())))
            {
                uniqueLines.Add(line);
            }

            return uniqueLines;
        }

        public static IEnumerable<Line2D> GetUniqueLines(
            this IEnumerable<ILine2DExtensions> lines,
            double tolerance) {
            List<Line2D> uniqueLines = new List<Line2D>();
            foreach (Line2D line in lines.Select(line => line.GetLine())
                                         .Where(line => !uniqueLines.Any(
                                                    x => x.Equals(line)
                                                        .Tolerance(tolerance))))
            {
                uniqueLines.Add(line);
            }

            return uniqueLines;
        }

        /// <summary>
        /// Returns true when the directions are not parallel.
        /// </summary>
        public static bool IsIndefiniteIntersecting(
            this ILine2DExtensions line,
            ILine2DExtensions otherLine) {
            return !line.GetLine()
                .GetDirection()
                .IsParallel(otherLine.GetLine()
                    .GetDirection());
        }

        public static bool IsIndefiniteIntersecting(
            this ILine2DExtensions line,
            Line2D otherLine) {
            return !line.GetLine()
                .GetDirection()
                .IsParallel(otherLine.GetDirection());
        }

        /// <summary>
        /// https://www.geeksforgeeks.org/point-of-intersection-of-two-lines-formula-and-examples/
        /// </summary>
        public static Point2D GetIndefiniteIntersection(
            this ILine2DExtensions line,
            ILine2DExtensions otherLine) {
            Point2D thisDirection = line.GetDirection();
            Point2D thisBase = line.GetLine().Point;
            Point2D otherDirection = otherLine.GetDirection();
            Point2D otherBase = otherLine.GetLine().Point;

            // Parallel directions return null before any division takes place.
            if (thisDirection.IsParallel(otherDirection)) {
                return null;
            }

            // With n perpendicular to the other direction, every point X of the other line
            // satisfies n·(X − otherBase) = 0. Putting X = thisBase + t·thisDirection gives t =
            // −n·(thisBase − otherBase) / (n·thisDirection), taking differenceVector as thisBase −
            // otherBase. Example: this line has base (0,0) and direction (1,0); the other has base
            // (2,−1) and direction (0,1). With n = (−1,0), t = −2 / −1 = 2 and the point is (2,0).
            // The sign of n cancels.
            Point2D differenceVector = new Point2D(otherBase, thisBase);
            Point2D resultingOrthogonalDirection = otherDirection.DeepCopy()
                .GetPerpendicularCounterClockwise();

            double operand = -resultingOrthogonalDirection.DotProduct(differenceVector) / 
                            resultingOrthogonalDirection.DotProduct(thisDirection);

            // The copies make Scale, Add and the perpendicular turn act on new points instead of
            // the ones the lines hold.
            return thisBase.DeepCopy()
                .Add(thisDirection.DeepCopy()
                    .Scale(operand));
        }
    }
}
