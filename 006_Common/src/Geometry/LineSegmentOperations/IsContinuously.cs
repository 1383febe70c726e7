/*
 * Reports whether the converter's first two segments meet end to end, in either order, comparing
 * their 1D ranges within the tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal class IsContinuously<TLineSegment, TPoint> : ICalculate<bool>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public IsContinuously(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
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
            // Fewer than two segments is false, and any extra segments are ignored.
            if (lineSegments.Count < 2)
            {
                return false;
            }

            LineSegment1D first = lineSegments[0];
            LineSegment1D second = lineSegments[1];

            // This checks first's upper end against second's lower end, as in [0,5] and [5,8].
            // Overlap alone does not pass: [0,5] and [3,8] give 2 and 8, both above a small
            // tolerance. The comparison is strict.
            if (System.Math.Abs(first.Max() - second.Min()) < tolerance)
            {
                return true;
            }

            // The same test with the roles swapped covers second lying before first.
            if (System.Math.Abs(second.Max() - first.Min()) < tolerance)
            {
                return true;
            }

            return false;
        }
    }
}
