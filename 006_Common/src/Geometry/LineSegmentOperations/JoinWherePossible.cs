/*
 * Merges the converter's collinear segments into as few segments as possible, joining those whose
 * ends meet within the tolerance. Calculate loads the 1D segments into a field and then calls
 * Join, which reads that field. The field is overwritten on every call. Join normalises copies to
 * positive direction, removes duplicates, sorts them by start and end, and merges touching
 * neighbours in one sweep. The result is then converted back.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Geometry.EqualityComparer;
using Common.Math.Comparer;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class JoinWherePossible<TLineSegment, TPoint> : ICalculate<IEnumerable<TLineSegment>>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;
        /// <summary>
        /// Set by Calculate and read by Join; it is null until Calculate has run.
        /// </summary>
        private List<LineSegment1D> lineSegments;

        public JoinWherePossible(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<IEnumerable<TLineSegment>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<TLineSegment>>(this);
        }

        public IEnumerable<TLineSegment> Calculate(double tolerance)
        {
            lineSegments = lineSegmentConverter.GetLineSegments(tolerance);
            return Join(tolerance);
        }

        private IEnumerable<TLineSegment> Join(double tolerance)
        {
            // The comparer takes the tolerance, so segments it treats as equal are kept only once.
            HashSet<LineSegment1D> correctSegments = new HashSet<LineSegment1D>(new LineSegment1DComparer(tolerance));
            foreach (LineSegment1D segment in lineSegments)
            {
                // Working on a deep copy means flipping the direction leaves the converter's
                // segments untouched.
                LineSegment1D segment1D = segment.DeepCopy();
                // After this step every stored segment runs in positive direction, which the sort
                // and merge below rely on.
                if (!segment1D.IsPositiveDirection())
                {
                    segment1D.SwitchDirection();
                }
                correctSegments.Add(segment1D);
            }

            // The sort by start, then end, makes each merge candidate follow the segment it could
            // extend.
            IOrderedEnumerable<LineSegment1D> ordered = correctSegments
                .Select(x => x)
                .OrderBy(segment => segment.Point1)
                .ThenBy(segment => segment.Point2);

            List<LineSegment1D> joinedSegments = new List<LineSegment1D>(ordered.Count());
            LineSegment1D currentSegment = null;

            foreach (LineSegment1D nextSegment in ordered)
            {
                if (currentSegment == null)
                {
                    // Initialize currentSegment with the first segment
                    currentSegment = nextSegment;
                    continue;
                }

                // Ends within tolerance are merged, and the merged segment keeps current's start
                // and the larger end. Example, tolerance 0.01: [0,2], [2,5] and [7,9] give [0,5]
                // and [7,9].
                if (System.Math.Abs(currentSegment.Point2 - nextSegment.Point1) <= tolerance ||
                    System.Math.Abs(currentSegment.Point1 - nextSegment.Point2) <= tolerance)
                {
                    // Merge the segments
                    currentSegment = LineSegment1D.NewLineSegment()
                        .Point1(currentSegment.Point1)
                        .Point2(System.Math.Max(currentSegment.Point2, nextSegment.Point2));
                }
                else
                {
                    // Add the current segment to the list and start a new one
                    joinedSegments.Add(currentSegment);
                    // A gap larger than the tolerance closes current and starts a new run from
                    // next.
                    currentSegment = nextSegment;
                }
            }

            // Add the last segment from the loop
            if (currentSegment != null)
            {
                // With no input segments, current stays null and nothing is added.
                joinedSegments.Add(currentSegment);
            }

            // Mapping back through the same converter that produced the 1D coordinates keeps
            // positions on the original line.
            return lineSegmentConverter.TransformLineSegments(joinedSegments);
        }
    }
}
