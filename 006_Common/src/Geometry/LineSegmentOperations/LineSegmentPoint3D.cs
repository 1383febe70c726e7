/*
 * Projects a 3D segment and a set of 3D points onto the segment's own Line3D so they can be
 * handled as scalars. The constructor derives the line and the segment's 1D range once. GetPoints
 * keeps only the points on that line within tolerance, as 1D positions. DistanceToPoints gives
 * each point's real 3D distance to the segment, and ToLineSegment maps two scalars back to a 3D
 * segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class LineSegmentPoint3D : ILineSegmentPoint<LineSegment3D>
    {
        /// <summary>
        /// The segment as a 1D range along line; the 3D endpoints are rebuilt from it when needed.
        /// </summary>
        private readonly LineSegment1D lineSegment;
        private readonly List<Point3D> points;
        private readonly Line3D line;

        public LineSegmentPoint3D(LineSegment3D lineSegment, Point3D point)
        {
            line = lineSegment.Get3DLine();
            this.lineSegment = line.Get1DLineSegment(lineSegment);
            points =
                new List<Point3D>
                {
                    point
                };
        }

        public LineSegmentPoint3D(LineSegment3D lineSegment, IEnumerable<Point3D> points)
        {
            line = lineSegment.Get3DLine();
            this.lineSegment = line.Get1DLineSegment(lineSegment);
            this.points = points.ToList();
        }

        public LineSegment1D GetLineSegment()
        {
            return lineSegment;
        }

        public List<double> GetPoints(double tolerance)
        {
            // Points off the line within tolerance are dropped, so the result can be shorter than
            // the point list.
            return points.Where(point3D => line.IsOn(point3D).Tolerance(tolerance)).Select(point3D => line.GetPoint1D(point3D)).ToList();
        }

        public IEnumerable<double> DistanceToPoints()
        {
            var result = new List<double>();
            // The 3D segment is rebuilt from the 1D range so its endpoints can be used when a
            // projection misses the segment.
            var inputLineSegment = line.GetLineSegment(lineSegment);
            foreach (var point in points)
            {
                // Despite its name, point2D holds the nearest point on the 3D line.
                var point2D = line.NearestPointOnLine(point);
                var point1D = line.GetPoint1D(point2D);
                // If that nearest point lies on the segment, checked with the fixed tolerance 20,
                // the perpendicular distance is used; otherwise the distance to the closer
                // endpoint.
                if (lineSegment.IsOnSegment(point1D).Tolerance(20))
                {
                    result.Add(point2D.DistanceToPoint(point));
                    continue;
                }
                result.Add(System.Math.Min(point.DistanceToPoint(inputLineSegment.Point1), point.DistanceToPoint(inputLineSegment.Point2)));
            }
            return result;
        }

        public LineSegment3D ToLineSegment(double point1, double point2)
        {
            return LineSegment3D.NewLineSegment()
                .Point1(line.GetPointOnLine(point1))
                .Point2(line.GetPointOnLine(point2));
        }
    }
}
