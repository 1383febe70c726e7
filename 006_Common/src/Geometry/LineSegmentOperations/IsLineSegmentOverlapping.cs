/*
 * Reports whether the converter's first two segments share a stretch longer than the tolerance
 * along their common 1D axis. Any further segments are ignored.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class IsLineSegmentOverlapping<TLineSegment, TPoint> : ICalculate<bool>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public IsLineSegmentOverlapping(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            List<LineSegment1D> lineSegments = lineSegmentConverter.GetLineSegments(tolerance);
            // Fewer than two segments returns false.
            if (lineSegments.Count < 2)
            {
                return false;
            }

            LineSegment1D first = lineSegments[0];
            LineSegment1D second = lineSegments[1];

            // Both differences must exceed the tolerance, so segments that only touch are not
            // overlapping: [0,5] and [5,8] give 0. By contrast, [0,5] and [4,8] give 1 and 8 and
            // do overlap. Min and Max make each segment's direction irrelevant.
            if ((first.Max() - second.Min()) > tolerance && (second.Max() - first.Min()) > tolerance)
            {
                return true;
            }

            return false;
        }
    }
}
