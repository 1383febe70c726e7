/*
 * Builds the chain of end-to-end connected 1D segments that runs through the converter's first
 * segment, extended in both directions. Segments before the first are found by walking down
 * through the others sorted by maximum, and segments after it by walking up sorted by minimum.
 * Each segment found moves the chain end. Segments that never meet the chain are left out, and all
 * members are turned to the first segment's orientation before conversion back.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Geometry.EqualityComparer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class Continuously<TLineSegment, TPoint> : ICalculate<IEnumerable<TLineSegment>>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public Continuously(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<IEnumerable<TLineSegment>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<TLineSegment>>(this);
        }

        public IEnumerable<TLineSegment> Calculate(double tolerance)
        {
            List<LineSegment1D> originalLineSegments = lineSegmentConverter.GetLineSegments(tolerance);
            // At least one segment is required, because index 0 is read without a guard.
            LineSegment1D first = originalLineSegments[0];

            List<LineSegment1D> remaining = originalLineSegments.Skip(1).ToList();
            // Both orderings are lazy over remaining, which the loops never change.
            IOrderedEnumerable<LineSegment1D> minOrdered = remaining.OrderBy(x => x.Min());
            IOrderedEnumerable<LineSegment1D> maxOrdered = remaining.OrderByDescending(x => x.Max());
            List<LineSegment1D> bothWays = new List<LineSegment1D>();
            // value holds the free end of the chain. Going downward, it starts at the first
            // segment's minimum.
            double value = first.Min();
            foreach (LineSegment1D segment in maxOrdered)
            {
                double lineSegmentMax = segment.Max();

                // Sorted by maximum descending, so once a maximum falls below the chain end no
                // later segment can meet it.
                if (lineSegmentMax < value - tolerance)
                {
                    break;
                }

                // A segment joins when its maximum meets the chain end within tolerance, and its
                // minimum becomes the new end. Example, tolerance 0.01: first [5,7], with others
                // [3,5] and [1,3], links down to 1.
                if (System.Math.Abs(value - lineSegmentMax) < tolerance)
                {
                    bothWays.Add(segment);
                    value = segment.Min();
                }
            }

            // The downward members were collected from nearest to farthest. Reversing them puts
            // the chain in increasing order before first is appended.
            bothWays.Reverse();
            bothWays.Add(first);
            // The upward walk starts from the first segment's maximum.
            value = first.Max();
            foreach (LineSegment1D segment in minOrdered)
            {
                double lineSegmentMin = segment.Min();

                // The list is sorted by minimum ascending, so once a minimum lies beyond the end
                // by more than tolerance, no later segment can connect.
                if (value < lineSegmentMin - tolerance)
                {
                    break;
                }

                if (System.Math.Abs(lineSegmentMin - value) < tolerance)
                {
                    bothWays.Add(segment);
                    value = segment.Max();
                }
            }

            foreach (LineSegment1D segment in bothWays)
            {
                // Flips in place any member running against the first segment, so the returned
                // chain has one orientation.
                if (segment.IsPositiveDirection() != first.IsPositiveDirection())
                {
                    segment.SwitchDirection();
                }
            }

            return lineSegmentConverter.TransformLineSegments(bothWays);
        }
    }
}
