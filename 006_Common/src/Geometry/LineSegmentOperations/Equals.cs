/*
 * Decides whether the converter's first two segments coincide with the same orientation, comparing
 * them as 1D segments. Start must match start and end must match end within the tolerance, so a
 * segment and its reverse compare unequal. EqualsIgnoreDirection handles that case.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System;
using System.Collections.Generic;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class Equals<TLineSegment, TPoint> : ICalculate<bool>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public Equals(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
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

            // Fewer than two segments returns false rather than throwing. Only the first two are
            // compared.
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

            // Example, tolerance 0.01: [0,5] and [0.005,5] are equal, but [0,5] and [5,0] are not.
            // A difference of exactly the tolerance still passes, because the test is strictly
            // greater.
            if (System.Math.Abs(second.Point1 - first.Point1) > tolerance)
            {
                return false;
            }

            if (System.Math.Abs(second.Point2 - first.Point2) > tolerance)
            {
                return false;
            }

            return true;
        }
    }
}
