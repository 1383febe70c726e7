/*
 * Geometry helpers over ILineSegment3DExtension values. They find overlapping segments, split
 * segments grouped by the infinite line they lie on, project endpoints onto a line and rebuild
 * segments between neighbouring projections, and merge end-to-start chains. On-segment,
 * intersection and length queries are forwarded to LineSegment3D. The Tolerance and
 * ToleranceDefault calls finish a fluent query started by ParallelIntersections, IsOnSegment,
 * OnLine or SplitLineSegments, which fixes the precision used.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    public static class LineSegment3DExtensionMethods
    {
        /// <summary>
        /// Keeps the objects whose parallel intersection with segment, at decimalTolerance, has
        /// more than one point, so a single shared point is not enough. ToList runs the filter once
        /// rather than on every enumeration of the result.
        /// </summary>
        public static IEnumerable<T> GetWithMultipleParallelIntersections<T>(this IEnumerable<T> objects, LineSegment3D segment, int decimalTolerance)
            where T : ILineSegment3DExtension
        {
            return objects.Where(otherLine => segment.ParallelIntersections(otherLine.Get3DLineSegment()).Tolerance(decimalTolerance).Count() > 1).ToList();
        }

        public static IEnumerable<LineSegment3D> SplitLineSegments(this IEnumerable<ILineSegment3DExtension> lineSegments)
        {
            List<LineSegment3D> splitLineSegments = new List<LineSegment3D>();

            // Materialised once because the list is scanned again for every unique line below.
            // Empty input returns an empty list without calling GetUniqueLines.
            List<LineSegment3D> lines3D = lineSegments.Select(x => x.Get3DLineSegment()).ToList();
            if (!lines3D.Any())
            {
                return splitLineSegments;
            }

            List<Line3D> lineSegments3DUniqueLines = lines3D.GetUniqueLines().ToList();
            // Each distinct carrier line collects the segments lying on it and splits them there.
            // The output is the per-line splits concatenated in the order GetUniqueLines returns
            // the lines.
            foreach (Line3D lineSegments3DUniqueLine in lineSegments3DUniqueLines)
            {
                IEnumerable<LineSegment3D> lineSegments1 = lineSegments3DUniqueLine.OnLine(lines3D).ToleranceDefault();
                splitLineSegments.AddRange(lineSegments3DUniqueLine.SplitLineSegments(lineSegments1).ToleranceDefault());
            }

            return splitLineSegments;
        }

        /// <summary>
        /// Same as the overload above, but the given tolerance goes to GetUniqueLines, OnLine and
        /// the split in place of the default.
        /// </summary>
        public static IEnumerable<LineSegment3D> SplitLineSegments(this IEnumerable<ILineSegment3DExtension> lineSegments, double tolerance)
        {
            List<LineSegment3D> splitLineSegments = new List<LineSegment3D>();

            List<LineSegment3D> lines3D = lineSegments.Select(x => x.Get3DLineSegment()).ToList();
            if (!lines3D.Any())
            {
                return splitLineSegments;
            }

            List<Line3D> lineSegments3DUniqueLines = lines3D.GetUniqueLines(tolerance).ToList();
            foreach (Line3D lineSegments3DUniqueLine in lineSegments3DUniqueLines)
            {
                IEnumerable<LineSegment3D> lineSegments1 = lineSegments3DUniqueLine.OnLine(lines3D).Tolerance(tolerance);
                splitLineSegments.AddRange(lineSegments3DUniqueLine.SplitLineSegments(lineSegments1).Tolerance(tolerance));
            }

            return splitLineSegments;
        }

        /// <summary>
        /// Projects both endpoints of every segment onto line as s = d·p − d·p0 = d·(p − p0); with
        /// a unit direction d this is the signed distance from line.Point. Example: p0 (0,0,0), d
        /// (1,0,0) and endpoint (3,4,0) give 3. Values are rounded with decimalTolerance before
        /// entering the set, so an endpoint shared by touching segments counts once, and the set
        /// gives no order.
        /// </summary>
        public static IEnumerable<double> Get1DScalars(this IEnumerable<ILineSegment3DExtension> lineSegments, Line3D line, int decimalTolerance)
        {
            HashSet<double> scalars = new HashSet<double>();

            Point3D direction = line.Direction;
            double directionDotProductPoint = line.Point.DotProduct(line.Direction);

            IEnumerable<LineSegment3D> segments = lineSegments.Select(x => x.Get3DLineSegment());
            foreach (LineSegment3D lineSegment3D in segments)
            {
                scalars.Add((direction.DotProduct(lineSegment3D.Point1) - directionDotProductPoint).Round(decimalTolerance));
                scalars.Add((direction.DotProduct(lineSegment3D.Point2) - directionDotProductPoint).Round(decimalTolerance));
            }

            return scalars;
        }

        public static IEnumerable<LineSegment3D> GetLineSegmentsBetweenUniquePoints(this IEnumerable<ILineSegment3DExtension> lineSegments, Line3D line)
        {
            // Uses 6 as the decimal tolerance.
            return lineSegments.GetLineSegmentsBetweenUniquePoints(line, 6);
        }

        public static IEnumerable<LineSegment3D> GetLineSegmentsBetweenUniquePoints(this IEnumerable<ILineSegment3DExtension> lineSegments, Line3D line, int decimalTolerance)
        {
            List<LineSegment3D> lines3D = new List<LineSegment3D>();

            // Reuses the input if it is already an array, otherwise copies it, because it is read
            // twice: by Any and by Get1DScalars.
            ILineSegment3DExtension[] lineSegmentsArr = lineSegments as ILineSegment3DExtension[] ?? lineSegments.ToArray();
            if (!lineSegmentsArr.Any())
            {
                return lines3D;
            }

            Point3D point = line.Point;
            Point3D direction = line.Direction;

            // Sorted scalars are taken pairwise, so n distinct values give n − 1 consecutive
            // segments. For example {5, 0, 2} sorts to 0, 2, 5 and yields segments 0–2 and 2–5. A
            // single distinct value yields no segment.
            List<double> scalars = lineSegmentsArr.Get1DScalars(line, decimalTolerance).OrderBy(value => value).ToList();
            for (int j = 0; j < scalars.Count - 1; j++)
            {
                // Each end is rebuilt as point + direction · s on deep copies, so the Add and
                // Scale calls work on fresh objects instead of the line's own point and direction.
                Point3D p1 = point.DeepCopy().Add(direction.DeepCopy().Scale(scalars[j]));
                Point3D p2 = point.DeepCopy().Add(direction.DeepCopy().Scale(scalars[j + 1]));
                LineSegment3D lineSegment3D = LineSegment3D.NewLineSegment().Point1(p1).Point2(p2);
                lines3D.Add(lineSegment3D);
            }

            return lines3D;
        }

        public static IEnumerable<LineSegment3D> JoinLineSegments(this IEnumerable<LineSegment3D> lineSegments, int tolerance = 6)
        {
            // Materialised first so that sorting and indexing do not re-run the caller's query;
            // empty input is returned as it is.
            lineSegments = lineSegments.ToList();
            if (!lineSegments.Any())
            {
                return lineSegments;
            }

            // Orders by the distance of each start point from the start point of the first segment
            // in input order, so a chain running away from that segment becomes consecutive.
            lineSegments = lineSegments.OrderBy(x => x.Point1.DistanceToPoint(lineSegments.First().Point1)).ToList();
            List<LineSegment3D> joinedLineSegments = new List<LineSegment3D>();

            LineSegment3D currentLineSegment3D = null;
            // Walks the sorted list keeping a running segment. When its end meets the next start
            // within tolerance decimals, the two merge into one segment spanning both; otherwise
            // the running segment is emitted. Example: 0→1, 1→3, 5→6 gives 0→3 and 5→6. Only
            // Point2-to-Point1 contact is tested, so a segment stored reversed starts a new piece.
            for (int i = 0; i < lineSegments.Count(); i++)
            {
                LineSegment3D lineSegment3D = lineSegments.ToList()[i];
                if (currentLineSegment3D == null)
                {
                    currentLineSegment3D = lineSegment3D;
                    continue;
                }

                if (currentLineSegment3D.Point2.Equals(lineSegment3D.Point1, tolerance))
                {
                    currentLineSegment3D = LineSegment3D.NewLineSegment().Point1(currentLineSegment3D.Point1).Point2(lineSegment3D.Point2);
                    continue;
                }

                joinedLineSegments.Add(currentLineSegment3D);
                currentLineSegment3D = lineSegment3D;
            }

            // Emits the last running segment, which the loop itself never adds.
            if (currentLineSegment3D != null)
            {
                joinedLineSegments.Add(currentLineSegment3D);
            }

            return joinedLineSegments;
        }

        public static bool IsOnSegment(this ILineSegment3DExtension line, Point3D point)
        {
            // Uses the default tolerance; the overload further down takes a decimal count.
            return line.Get3DLineSegment().IsOnSegment(point).ToleranceDefault();
        }

        public static IList<Point3D> GetParallelIntersections(this ILineSegment3DExtension lineSegment, ILineSegment3DExtension otherLineSegment3D, int decimalTolerance = 6)
        {
            // The two overloads differ only in tolerance type, int here with a default of 6 and
            // double below, and both pass it to Tolerance.
            return lineSegment.Get3DLineSegment().ParallelIntersections(otherLineSegment3D).Tolerance(decimalTolerance).ToList();
        }

        public static IList<Point3D> GetParallelIntersections(this ILineSegment3DExtension lineSegment, ILineSegment3DExtension otherLineSegment3D, double tolerance)
        {
            return lineSegment.Get3DLineSegment().ParallelIntersections(otherLineSegment3D).Tolerance(tolerance).ToList();
        }

        public static bool IsNotParallelSegmentsIntersecting(this ILineSegment3DExtension lineSegment, ILineSegment3DExtension otherLineSegment3D)
        {
            // Intersects this segment with the infinite line through the other segment; a null
            // result from GetIntersection gives false.
            Point3D intersection = lineSegment.GetIntersection(otherLineSegment3D.Get3DLine());
            if (intersection == null)
            {
                return false;
            }

            // Only the other segment's bounds are checked here against the found point.
            return otherLineSegment3D.Get3DLineSegment().IsOnSegment(intersection).ToleranceDefault();
        }

        public static bool IsNotParallelSegmentsIntersecting(this ILineSegment3DExtension lineSegment, LineSegment3D otherLineSegment3D)
        {
            // Same test for a concrete LineSegment3D argument.
            Point3D intersection = lineSegment.GetIntersection(otherLineSegment3D.Get3DLine());
            if (intersection == null)
            {
                return false;
            }

            return otherLineSegment3D.Get3DLineSegment().IsOnSegment(intersection).ToleranceDefault();
        }

        public static bool IsOnSegment(this ILineSegment3DExtension line, Point3D point, int decimalTolerance)
        {
            return line.Get3DLineSegment().IsOnSegment(point).Tolerance(decimalTolerance);
        }

        public static double GetLength(this ILineSegment3DExtension line)
        {
            return line.Get3DLineSegment().GetLength();
        }
    }
}
