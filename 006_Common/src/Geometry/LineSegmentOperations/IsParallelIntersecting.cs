/*
 * Reports whether the converter's first two segments touch or overlap along their shared 1D axis,
 * allowing a gap up to the tolerance. Unlike the overlap checks, segments that only meet at an end
 * count here.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Collections.Generic;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class IsParallelIntersecting<TLineSegment, TPoint> : ICalculate<bool>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public IsParallelIntersecting(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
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

            // This rejects second lying wholly below first with a gap wider than the tolerance.
            // Example, tolerance 0.01: [0,3] and [5,8] fail the next check, since 3.01 < 5, while
            // [0,5] and [5,8] pass both.
            if (second.Max() + tolerance < first.Min())
            {
                return false;
            }

            if (first.Max() + tolerance < second.Min())
            {
                return false;
            }

            return true;
        }
    }
}
