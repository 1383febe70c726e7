/*
 * Projects a 2D segment and a set of 2D points onto the segment's own line so they can be handled
 * as scalars. The constructor derives the line and the segment's 1D range along it once. GetPoints
 * keeps only the points lying on that line within tolerance and turns them into 1D positions.
 * DistanceToPoints measures each point's real 2D distance to the segment, and ToLineSegment maps
 * two scalars back to a 2D segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class LineSegmentPoint2D : ILineSegmentPoint<LineSegment2D>
    {
        /// <summary>
        /// The segment expressed as a 1D range along line; the 2D segment itself is not kept and is
        /// rebuilt from this range where its endpoints are needed.
        /// </summary>
        private readonly LineSegment1D lineSegment;
        private readonly List<Point2D> points;
        private readonly Line2D line;

        public LineSegmentPoint2D(LineSegment2D lineSegment, Point2D point)
        {
            line = lineSegment.GetLine();
            this.lineSegment = line.Get1DLineSegment(lineSegment);
            points =
                new List<Point2D>
                {
                    point
                };
        }

        public LineSegmentPoint2D(LineSegment2D lineSegment, IEnumerable<Point2D> points)
        {
            line = lineSegment.GetLine();
            this.lineSegment = line.Get1DLineSegment(lineSegment);
            this.points = points.ToList();
        }

        public LineSegment1D GetLineSegment()
        {
            return lineSegment;
        }

        public List<double> GetPoints(double tolerance)
        {
            // Points off the line are dropped, so the result can be shorter than the point list;
            // kept points stay in their original order.
            return points.Where(point2D => line.IsOn(point2D).Tolerance(tolerance)).Select(point2D => line.GetPoint1D(point2D)).ToList();
        }

        public IEnumerable<double> DistanceToPoints()
        {
            var result = new List<double>();
            // The 2D segment is rebuilt from the 1D range so its endpoints are at hand when a
            // point's perpendicular foot falls outside the segment.
            var inputLineSegment = line.GetLineSegment(lineSegment);
            foreach (var point in points)
            {
                var point2D = line.NearestPointOnLine(point);
                var point1D = line.GetPoint1D(point2D);
                // If the foot of the perpendicular lies on the segment, checked with the fixed
                // tolerance 20 rather than a caller value, the perpendicular distance is used;
                // otherwise the distance to the nearer endpoint.
                if (lineSegment.IsOnSegment(point1D).Tolerance(20))
                {
                    result.Add(point2D.DistanceToPoint(point));
                    continue;
                }
                result.Add(System.Math.Min(point.DistanceToPoint(inputLineSegment.Point1), point.DistanceToPoint(inputLineSegment.Point2)));
            }
            return result;
        }

        public LineSegment2D ToLineSegment(double point1, double point2)
        {
            return LineSegment2D.NewLineSegment()
                .Point1(line.GetPointOnLine(point1))
                .Point2(line.GetPointOnLine(point2));
        }
    }
}
