/*
 * Maps 2D segments that lie on a common line to 1D ranges along the original segment's line, and
 * maps results back. The original segment fixes the line. The other constructors add either a
 * single query point, stored as its 1D position, or further segments. Operations call
 * GetLineSegments to get the 1D ranges with the original first, work on those, and then use
 * TransformLineSegment(s) and TransformPoint to turn their 1D answers back into 2D.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class LineSegmentsParallel2D : ILineSegmentParallel<LineSegment2D, Point2D>
    {
        private readonly LineSegment2D originalLineSegment;
        private readonly IEnumerable<LineSegment2D> lineSegments;
        /// <summary>
        /// The original segment's line; every 1D value in this class is a position along it.
        /// </summary>
        private readonly Line2D line;
        /// <summary>
        /// Filled only by the point constructor; the segment constructors leave it null.
        /// </summary>
        private readonly List<double> points;

        public LineSegmentsParallel2D(LineSegment2D originalLineSegment, Point2D point)
        {
            this.originalLineSegment = originalLineSegment;
            line = originalLineSegment.GetLine();
            points =
                new List<double>
                {
                    line.GetPoint1D(point)
                };
        }

        public LineSegmentsParallel2D(LineSegment2D originalLineSegment, LineSegment2D lineSegment)
        {
            this.originalLineSegment = originalLineSegment;
            line = originalLineSegment.GetLine();
            this.lineSegments =
                new List<LineSegment2D>
                {
                    lineSegment
                };
        }

        public LineSegmentsParallel2D(LineSegment2D originalLineSegment, IEnumerable<LineSegment2D> lineSegments)
        {
            this.originalLineSegment = originalLineSegment;
            line = originalLineSegment.GetLine();
            this.lineSegments = lineSegments;
        }

        public List<LineSegment1D> GetLineSegments(double tolerance)
        {
            // In point mode there are no other segments, so only the original's 1D range is
            // returned.
            if(lineSegments == null)
            {
                return
                    new List<LineSegment1D>
                    {
                        line.Get1DLineSegment(originalLineSegment)
                    };
            }
            var allLineSegments =
                new List<LineSegment2D>
                {
                    originalLineSegment
                };
            // Segments whose line differs from the original's line beyond the tolerance are
            // dropped, so the count can be lower than one plus the inputs. Operations check for
            // fewer than two entries before using a second one.
            allLineSegments.AddRange(lineSegments.Where(x => line.Equals(x.GetLine()).Tolerance(tolerance)).ToList());
            // Every range is measured along the original's line, so the values can be compared
            // directly.
            return allLineSegments.Select(x => line.Get1DLineSegment(x)).ToList();
        }

        public Point2D GetNonParallelLineIntersection(LineSegment2D lineSegment)
        {
            // Intersection of the two infinite lines, evaluated with zero tolerance; the segment's
            // endpoints play no part.
            return line.GetIntersection(lineSegment.GetLine()).Tolerance(0);
        }

        public List<LineSegment2D> GetOriginals()
        {
            var result =
                new List<LineSegment2D>
                {
                    originalLineSegment
                };
            // Unlike GetLineSegments, no line filter is applied here, and every supplied segment
            // is included.
            result.AddRange(lineSegments);
            return result;
        }

        public List<double> GetPoints1D()
        {
            return points;
        }

        public LineSegment2D TransformLineSegment(LineSegment1D lineSegments1D)
        {
            return line.GetLineSegment(lineSegments1D);
        }

        public bool OnLine(Point2D point, double tolerance)
        {
            return line.IsOn(point).Tolerance(tolerance);
        }

        public IEnumerable<LineSegment2D> TransformLineSegments(IEnumerable<LineSegment1D> lineSegments1D)
        {
            return line.GetLineSegments(lineSegments1D);
        }

        public Point2D TransformPoint(double point)
        {
            return line.GetPointOnLine(point);
        }

        /// <summary>
        /// The inverse of the overload above: turns a 2D point into its 1D position on the line.
        /// </summary>
        public double TransformPoint(Point2D point)
        {
            return line.GetPoint1D(point);
        }
    }
}
