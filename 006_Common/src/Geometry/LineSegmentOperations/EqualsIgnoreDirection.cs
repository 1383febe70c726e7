/*
 * Decides whether the converter's first two segments cover the same stretch, whichever end each
 * starts from. It compares the smaller and the larger 1D endpoint of each within the tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System;
using System.Collections.Generic;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class EqualsIgnoreDirection<TLineSegment, TPoint> : ICalculate<bool>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public EqualsIgnoreDirection(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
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

            // Fewer than two segments yields false. Segments beyond the second are ignored.
            if (lineSegments.Count < 2)
            {
                return false;
            }

            LineSegment1D first = lineSegments[0];
            LineSegment1D second = lineSegments[1];

            if (second == null)
            {
                return false;
            }

            // Min and Max remove the orientation, so [0,5] and [5,0] both give min 0 and max 5 and
            // compare equal. A difference of exactly the tolerance still passes, because the test
            // is strictly greater.
            if (System.Math.Abs(second.Min() - first.Min()) > tolerance)
            {
                return false;
            }

            if (System.Math.Abs(second.Max() - first.Max()) > tolerance)
            {
                return false;
            }

            return true;
        }
    }
}
