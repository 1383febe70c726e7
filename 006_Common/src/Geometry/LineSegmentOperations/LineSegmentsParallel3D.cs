/*
 * Does for 3D segments what the 2D converter does. The original segment defines a Line3D, other
 * segments on that line become 1D ranges along it, and 1D results are mapped back into 3D. Unlike
 * the 2D version, the point constructor and a null single segment both leave an empty segment
 * list. GetLineSegments also drops any segment whose length does not exceed the tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class LineSegmentsParallel3D : ILineSegmentParallel<LineSegment3D, Point3D>
    {
        private readonly LineSegment3D originalLineSegment;
        private readonly IEnumerable<LineSegment3D> lineSegments;
        private readonly Line3D line;
        /// <summary>
        /// Filled only by the point constructor, with the point's position from Get1DScalar; it
        /// stays null otherwise.
        /// </summary>
        private readonly List<double> points;

        public LineSegmentsParallel3D(LineSegment3D originalLineSegment, Point3D point)
        {
            this.originalLineSegment = originalLineSegment;
            lineSegments = new List<LineSegment3D>();
            line = originalLineSegment.Get3DLine();
            points =
                new List<double>
                {
                    line.Get1DScalar(point)
                };
        }

        public LineSegmentsParallel3D(LineSegment3D originalLineSegment, LineSegment3D lineSegment)
        {
            this.originalLineSegment = originalLineSegment;
            line = originalLineSegment.Get3DLine();
            // A null other segment is treated as no other segment, so only the original remains.
            if (lineSegment == null)
            {
                lineSegments = new List<LineSegment3D>();
                return;
            }
            lineSegments =
                new List<LineSegment3D>
                {
                    lineSegment
                };
        }

        public LineSegmentsParallel3D(LineSegment3D originalLineSegment, IEnumerable<LineSegment3D> lineSegments)
        {
            this.originalLineSegment = originalLineSegment;
            line = originalLineSegment.Get3DLine();
            this.lineSegments = lineSegments;
        }

        public List<LineSegment1D> GetLineSegments(double tolerance)
        {
            var linsegments =
                new List<LineSegment3D>
                {
                    originalLineSegment
                };
            // Keeps the segments whose line equals the original's within tolerance; the original
            // is placed first before filtering by length.
            linsegments.AddRange(lineSegments.Where(x => line.Equals(x.Get3DLine()).Tolerance(tolerance)));
            // An infinite tolerance would fail the strict length test below for every segment, so
            // it is replaced by 1e-10 for that test only; the line filter above has already run
            // with infinity.
            if (double.IsPositiveInfinity(tolerance))
            {
                tolerance = System.Math.Pow(10, -10);
            }
            // Segments no longer than the tolerance are dropped, and the original can be one of
            // them. The list may then be empty or start with another segment. E.g. with tolerance
            // 0.5, a segment of length 0.4 is removed.
            return linsegments.Where(x => tolerance < x.GetLength()).Select(x => line.Get1DLineSegment(x)).ToList();
        }

        public Point3D GetNonParallelLineIntersection(LineSegment3D lineSegment)
        {
            // Lines count as crossing only if they come within 1e-10 of each other.
            return line.GetIntersection(lineSegment.Get3DLine(), System.Math.Pow(10, -10));
        }

        public List<LineSegment3D> GetOriginals()
        {
            var result =
                new List<LineSegment3D>
                {
                    originalLineSegment
                };
            // No line or length filter is applied here; every stored segment follows the original.
            result.AddRange(lineSegments);
            return result;
        }

        public List<double> GetPoints1D()
        {
            return points;
        }

        public LineSegment3D TransformLineSegment(LineSegment1D lineSegments1D)
        {
            return line.GetLineSegment(lineSegments1D);
        }

        public bool OnLine(Point3D point, double tolerance)
        {
            return line.IsOn(point).Tolerance(tolerance);
        }

        public IEnumerable<LineSegment3D> TransformLineSegments(IEnumerable<LineSegment1D> lineSegments1D)
        {
            return line.GetLineSegments(lineSegments1D);
        }

        public Point3D TransformPoint(double point)
        {
            return line.GetPointOnLine(point);
        }

        /// <summary>
        /// Uses GetPoint1D, a different call from the Get1DScalar used in the point constructor.
        /// </summary>
        public double TransformPoint(Point3D point)
        {
            return line.GetPoint1D(point);
        }
    }
}
