/*
 * Filters, removes duplicates from and groups objects that expose a Line3D through Get3DLine,
 * comparing lines with Line3D.Equals under a chosen tolerance. Plane, point and intersection tests
 * are left to Plane and Line3D. The unique and grouping methods test each candidate against what
 * they have kept so far, so the first line seen stands for its matches and the result follows
 * input order.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    using Math = System.Math;
    public static class Line3DExtensionMethods
    {
        public static IEnumerable<T> GetOnPlane<T>(this IEnumerable<T> lines, Plane plane) where T : ILine3DExtensions
        {
            // The plane check uses a fixed 12 decimal places, the same as IsLineOnPlane.
            return lines.Where(line => plane.IsOnPlane(line.Get3DLine(), 12)).ToList();
        }

        public static IEnumerable<T> GetOnLine<T>(this IEnumerable<T> objects, Line3D line) where T : ILine3DExtensions
        {
            return objects.Where(otherLine => line.Equals(otherLine.Get3DLine()).ToleranceDefault()).ToList();
        }

        public static IEnumerable<T> GetOnLine<T>(this IEnumerable<T> objects, Line3D line, int decimalTolerance) where T : ILine3DExtensions
        {
            return objects.Where(otherLine => line.Equals(otherLine.Get3DLine()).Tolerance(decimalTolerance)).ToList();
        }

        public static IEnumerable<Line3D> GetUniqueLines(this IEnumerable<ILine3DExtensions> lines)
        {
            List<Line3D> uniqueLines = new List<Line3D>();
            // Where is lazy, so each candidate is tested against uniqueLines as it stands at that
            // moment, including lines added earlier in this loop. The Any inside the predicate
            // finishes before Add runs, so the list is never changed while it is being enumerated.
            foreach (var line in lines.Select(line => line.Get3DLine()).Where(line => !uniqueLines.Any(x => x.Equals(line).ToleranceDefault())))
            {
                uniqueLines.Add(line);
            }

            return uniqueLines;
        }

        public static IEnumerable<Line3D> GetUniqueLines(this IEnumerable<ILine3DExtensions> lines, int decimalTolerance)
        {
            List<Line3D> uniqueLines = new List<Line3D>();
            foreach (var line in lines.Select(line => line.Get3DLine()).Where(line => !uniqueLines.Any(x => x.Equals(line).Tolerance(decimalTolerance))))
            {
                uniqueLines.Add(line);
            }

            return uniqueLines;
        }

        public static IEnumerable<Line3D> GetUniqueLines(this IEnumerable<ILine3DExtensions> lines, double tolerance)
        {
            List<Line3D> uniqueLines = new List<Line3D>();
            foreach (var line in lines.Select(line => line.Get3DLine()).Where(line => !uniqueLines.Any(x => x.Equals(line).Tolerance(tolerance))))
            {
                uniqueLines.Add(line);
            }

            return uniqueLines;
        }

        public static IEnumerable<(Line3D line, IList<T> lines)> GroupByLine<T>(this IEnumerable<T> objects) where T : ILine3DExtensions
        {
            // Uses an absolute tolerance of 10^-6, which matches passing 6 decimal places to the
            // overload below.
            return objects.GroupByLine(Math.Pow(10, -6));
        }

        public static IEnumerable<(Line3D line, IList<T> lines)> GroupByLine<T>(this IEnumerable<T> objects, int decimalTolerance) where T : ILine3DExtensions
        {
            return objects.GroupByLine(Math.Pow(10, -decimalTolerance));
        }

        public static IEnumerable<(Line3D line, IList<T> lines)> GroupByLine<T>(this IEnumerable<T> objects, double tolerance) where T : ILine3DExtensions
        {
            List<(Line3D line, IList<T> lines)> groups = new List<(Line3D line, IList<T> lines)>();

            foreach (var obj in objects)
            {
                var line = obj.Get3DLine();
                // Each object is compared only with each group's first line, not with every
                // member. A line close to a later member but outside the tolerance of the first
                // line therefore starts a new group.
                var existingGroup = groups.FirstOrDefault(group => group.line.Equals(line).Tolerance(tolerance));

                // When nothing matches, FirstOrDefault on value tuples returns default, whose
                // lines field is null. That null is the no-match signal.
                if (existingGroup.lines == null)
                {
                    groups.Add((line, new List<T> { obj }));
                }
                else
                {
                    // The tuple is a copy, but its lines field refers to the same List stored in
                    // groups, so adding here updates the stored group.
                    existingGroup.lines.Add(obj);
                }
            }

            return groups;
        }

        public static Point3D GetIntersection(this ILine3DExtensions line, Line3D otherLine)
        {
            return line.Get3DLine().GetIntersection(otherLine);
        }

        /// <summary>
        /// Tests whether the line lies on the plane, at 12 decimal places.
        /// </summary>
        public static bool IsLineOnPlane(this ILine3DExtensions line, Plane plane)
        {
            return plane.IsOnPlane(line.Get3DLine(), 12);
        }

        public static bool IsPointOnLine(this ILine3DExtensions line, Point3D point)
        {
            return line.Get3DLine().IsOn(point).ToleranceDefault();
        }
    }
}
