/*
 * Holds a 1D segment together with one or more scalar points. For each point it reports the gap to
 * the segment: zero inside the Min() to Max() range, otherwise the distance to the nearer end. The
 * data is already one-dimensional, so TransformLineSegments hands segments back unchanged and
 * ToLineSegment builds a plain LineSegment1D from two scalars.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class LineSegmentPoint1D : ILineSegmentPoint<LineSegment1D>
    {
        private readonly LineSegment1D lineSegment;
        private readonly List<double> points;

        public LineSegmentPoint1D(LineSegment1D lineSegment, double point)
        {
            this.lineSegment = lineSegment;
            points =
                new List<double>
                {
                    point
                };
        }

        public LineSegmentPoint1D(LineSegment1D lineSegment, IEnumerable<double> points)
        {
            this.lineSegment = lineSegment;
            this.points = points.ToList();
        }

        public LineSegment1D GetLineSegment()
        {
            return lineSegment;
        }

        public IEnumerable<LineSegment1D> TransformLineSegments(IEnumerable<LineSegment1D> lineSegments1D)
        {
            return lineSegments1D;
        }

        /// <summary>
        /// Each point yields one result, in input order, and an endpoint counts as inside. E.g.
        /// segment 2..5 with points 1, 3 and 8 gives 1, 0 and 3.
        /// </summary>
        public IEnumerable<double> DistanceToPoints()
        {
            var result = new List<double>();
            foreach(var point in points)
            {
                var min = lineSegment.Min();
                if(point < min)
                {
                    result.Add(min - point);
                    continue;
                }
                var max = lineSegment.Max();
                if (point > max)
                {
                    result.Add(point - max);
                    continue;
                }
                result.Add(0.0);
            }
            return result;
        }

        public LineSegment1D ToLineSegment(double point1, double point2)
        {
            return LineSegment1D.NewLineSegment()
                .Point1(point1)
                .Point2(point2);
        }

        /// <summary>
        /// The tolerance is ignored and the stored list instance itself is returned, so changes a
        /// caller makes to it show up in later DistanceToPoints calls.
        /// </summary>
        public List<double> GetPoints(double tolerance)
        {
            return points;
        }
    }
}
