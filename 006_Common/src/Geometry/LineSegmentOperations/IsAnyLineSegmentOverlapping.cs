/*
 * Reports whether the converter's first segment overlaps any of the others along their shared 1D
 * axis by more than the tolerance. Segments after the first are compared only with the first,
 * never with each other.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class IsAnyLineSegmentOverlapping<TLineSegment, TPoint> : ICalculate<bool>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public IsAnyLineSegmentOverlapping(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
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
            // Fewer than two segments leaves nothing to overlap, so the result is false.
            if (lineSegments.Count < 2)
            {
                return false;
            }

            LineSegment1D first = lineSegments[0];
            foreach (LineSegment1D segment in lineSegments.Skip(1))
            {
                // Two ranges overlap when each max lies beyond the other's min by more than
                // tolerance, so touching ends do not count. Example, tolerance 0.01: [0,5] with
                // [5,8] gives 0 and 8, which is false. [0,5] with [4,8] gives 1 and 8, which is
                // true.
                if ((first.Max() - segment.Min()) > tolerance && (segment.Max() - first.Min()) > tolerance)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
