/*
 * Merges the original segment with the first other segment when they overlap on the same line,
 * returning one segment that spans both and runs in the original's direction. Further segments are
 * ignored. If there is no second segment, or the two don't meet within tolerance, a copy of the
 * original is returned.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class Merge<TLineSegment, TPoint> : ICalculate<TLineSegment>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public Merge(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<TLineSegment> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<TLineSegment>(this);
        }

        public TLineSegment Calculate(double tolerance)
        {
            var lineSegments1D = lineSegmentConverter.GetLineSegments(tolerance);
            var thisLineSegment = lineSegments1D[0];
            if (lineSegments1D.Count < 2)
            {
                // A deep copy is mapped back so the result is not the converter's own 1D range
                // object.
                return lineSegmentConverter.TransformLineSegment(thisLineSegment.DeepCopy());
            }
            var otherLineSegment = lineSegments1D[1];
            if (!thisLineSegment.IsParallelIntersecting(otherLineSegment).Tolerance(tolerance))
            {
                return lineSegmentConverter.TransformLineSegment(thisLineSegment.DeepCopy());
            }
            // The union runs from the lowest to the highest endpoint; e.g. 0..4 and 3..7 give
            // 0..7.
            var result = LineSegment1D.NewLineSegment()
                .Point1(System.Math.Min(thisLineSegment.Min(), otherLineSegment.Min()))
                .Point2(System.Math.Max(thisLineSegment.Max(), otherLineSegment.Max()));
            // Restores the original's direction: if the original runs from 4 to 0, the union 0..7
            // is switched to run from 7 to 0.
            if (result.IsPositiveDirection() != thisLineSegment.IsPositiveDirection())
            {
                result.SwitchDirection();
            }
            return lineSegmentConverter.TransformLineSegment(result);
        }
    }
}
