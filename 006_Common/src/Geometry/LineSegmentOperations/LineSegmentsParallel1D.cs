/*
 * Adapts plain 1D segments to the parallel-segment converter interface used by Merge, Split,
 * RemoveFromThis and the other operations here. All 1D segments share one axis, so the transforms
 * are identities, OnLine answers true and the tolerance given to GetLineSegments has no effect. In
 * every constructor the original segment is the first list entry.
 */
using System.Collections.Generic;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class LineSegmentsParallel1D : ILineSegmentParallel<LineSegment1D, double>
    {
        /// <summary>
        /// Set only by the point constructor; the segment constructors leave it at 0, which
        /// GetPoints1D then returns.
        /// </summary>
        private readonly double point;
        private readonly List<LineSegment1D> inputLineSegments;

        public LineSegmentsParallel1D(LineSegment1D original, double point)
        {
            inputLineSegments =
                new List<LineSegment1D>
                {
                    original
                };
            this.point = point;
        }

        public LineSegmentsParallel1D(LineSegment1D original, LineSegment1D other)
        {
            inputLineSegments =
                new List<LineSegment1D>
                {
                    original,
                    other
                };
        }

        public LineSegmentsParallel1D(LineSegment1D original, IEnumerable<LineSegment1D> lineSegments)
        {
            inputLineSegments =
                new List<LineSegment1D>
                {
                    original
                };
            inputLineSegments.AddRange(lineSegments);
        }

        public List<LineSegment1D> GetLineSegments(double tolerance)
        {
            // Returns the stored list itself rather than a copy, so callers that change the
            // result, such as the RemoveAt in MergeMultiple, change this object's state.
            return inputLineSegments;
        }

        public double GetNonParallelLineIntersection(LineSegment1D lineSegment)
        {
            // 1D segments lie on one axis and have no single crossing point, so NaN is returned.
            return double.NaN;
        }

        public List<LineSegment1D> GetOriginals()
        {
            return inputLineSegments;
        }

        /// <summary>
        /// Returns a new one-element list on each call.
        /// </summary>
        public List<double> GetPoints1D()
        {
            return new List<double>
            {
                point
            };
        }

        public LineSegment1D TransformLineSegment(LineSegment1D lineSegments1D)
        {
            return lineSegments1D;
        }

        public bool OnLine(double point, double tolerance)
        {
            // Every scalar lies on the 1D axis, so the point and tolerance are ignored.
            return true;
        }

        public IEnumerable<LineSegment1D> TransformLineSegments(IEnumerable<LineSegment1D> lineSegments1D)
        {
            return lineSegments1D;
        }

        public double TransformPoint(double point)
        {
            return point;
        }
    }
}
