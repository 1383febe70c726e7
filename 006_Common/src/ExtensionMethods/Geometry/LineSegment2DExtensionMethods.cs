/*
 * Wraps LineSegment2D queries for objects that expose a segment through GetLineSegment:
 * intersection points, shared points of parallel segments, point-on-segment, length, and a
 * pairwise overlap scan over a collection. Most queries close the LineSegment2D call chain with
 * ToleranceDefault() or Tolerance(decimalTolerance), which sets the precision and yields the final
 * value or sequence. Only the overloads taking a LineSegment2D argument check for null, and they
 * return an empty list.
 */
using Common.Geometry;
using Common.Interfaces.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry
{
    public static class LineSegment2DExtensionMethods
    {
        public static IList<Point2D> GetParallelIntersections(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine)
        {
            // OnlyParallelIntersections narrows the intersection result to its parallel case, and
            // ToList gives the caller a new list.
            return line.GetLineSegment().GetIntersection(otherLine.GetLineSegment()).OnlyParallelIntersections().ToleranceDefault().ToList();
        }

        public static IList<Point2D> GetParallelIntersections(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().GetIntersection(otherLine.GetLineSegment()).OnlyParallelIntersections().Tolerance(decimalTolerance).ToList();
        }

        public static IList<Point2D> GetParallelIntersections(this ILineSegment2DExtension line, LineSegment2D otherLineSegment2D)
        {
            // A null wrapper, a null other segment, or a wrapper whose GetLineSegment returns null
            // each give a new empty list without calling GetIntersection.
            if (line == null || otherLineSegment2D == null)
            {
                return new List<Point2D>();
            }
            else if (line.GetLineSegment() == null)
            {
                return new List<Point2D>();
            }

            return line.GetLineSegment().GetIntersection(otherLineSegment2D).OnlyParallelIntersections().ToleranceDefault().ToList();
        }

        /// <summary>
        /// Tests each unordered pair once; with three segments the pairs are (0,1), (0,2) and
        /// (1,2). It returns true at the first overlapping pair. With zero or one segment the outer
        /// loop never runs, so the result is false.
        /// </summary>
        public static bool AnyLineSegmentsOverlapping(this IEnumerable<LineSegment2D> lineSegments, int decimalTolerance = 6)
        {
            // The source is materialized once, so indexing and Skip do not enumerate it again for
            // every pair.
            List<LineSegment2D> intLineSegments = lineSegments.ToList();
            for (int i = 0; i < intLineSegments.Count - 1; i++)
            {
                foreach (var otherLineSegment in intLineSegments.Skip(i + 1))
                {
                    if (otherLineSegment.IsOverlapping(intLineSegments[i]).Tolerance(decimalTolerance))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static IList<Point2D> GetParallelIntersections(this ILineSegment2DExtension line, LineSegment2D otherLineSegment2D, int decimalTolerance)
        {
            if (line == null || otherLineSegment2D == null)
            {
                return new List<Point2D>();
            }
            else if (line.GetLineSegment() == null)
            {
                return new List<Point2D>();
            }

            return line.GetLineSegment().GetIntersection(otherLineSegment2D).OnlyParallelIntersections().Tolerance(decimalTolerance).ToList();
        }


        public static bool IsOnSegment(this ILineSegment2DExtension line, Point2D point)
        {
            return line.GetLineSegment().IsOnSegment(point).ToleranceDefault();
        }

        public static bool IsOnSegment(this ILineSegment2DExtension line, Point2D point, int decimalTolerance)
        {
            return line.GetLineSegment().IsOnSegment(point).Tolerance(decimalTolerance);
        }

        /// <summary>
        /// True when the ParallelIntersections query between the two segments yields at least one
        /// point. The next overload differs only in the decimal precision it applies.
        /// </summary>
        public static bool IsOnSegment(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine)
        {
            return line.GetLineSegment().ParallelIntersections(otherLine.GetLineSegment()).ToleranceDefault().Any();
        }
        public static bool IsOnSegment(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().ParallelIntersections(otherLine.GetLineSegment()).Tolerance(decimalTolerance).Any();
        }

        public static bool IsIntersecting(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine)
        {
            return line.GetLineSegment().IsIntersecting(otherLine.GetLineSegment()).ToleranceDefault();
        }

        public static bool IsIntersecting(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().IsIntersecting(otherLine.GetLineSegment()).Tolerance(decimalTolerance);
        }

        /// <summary>
        /// The length comes straight from LineSegment2D.GetLength, with no tolerance step.
        /// </summary>
        public static double GetLength(this ILineSegment2DExtension line)
        {
            return line.GetLineSegment().GetLength();
        }

        /// <summary>
        /// Returns the Point2D from LineSegment2D.GetIntersection at default precision. The
        /// overloads below differ only in taking a decimal precision or a plain LineSegment2D.
        /// </summary>
        public static Point2D GetIntersection(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine)
        {
            return line.GetLineSegment().GetIntersection(otherLine.GetLineSegment()).ToleranceDefault();
        }
        public static Point2D GetIntersection(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().GetIntersection(otherLine.GetLineSegment()).Tolerance(decimalTolerance);
        }
        public static Point2D GetIntersection(this ILineSegment2DExtension line, LineSegment2D otherLine)
        {
            return line.GetLineSegment().GetIntersection(otherLine).ToleranceDefault();
        }

        public static Point2D GetIntersection(this ILineSegment2DExtension line, LineSegment2D otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().GetIntersection(otherLine).Tolerance(decimalTolerance);
        }
    }
}
