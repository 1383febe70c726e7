/*
 * Subtracts the first other segment from the original along their shared line and returns what is
 * left of the original: none, one or two pieces. Further segments are ignored. If there is no
 * second segment, the converter's list comes back as it is. If the two don't overlap within
 * tolerance, the original is returned whole.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class RemoveFromThis<TLineSegment, TPoint> : ICalculate<IEnumerable<TLineSegment>>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public RemoveFromThis(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<IEnumerable<TLineSegment>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<TLineSegment>>(this);
        }

        public IEnumerable<TLineSegment> Calculate(double tolerance)
        {
            var lineSegments1D = lineSegmentConverter.GetLineSegments(tolerance);
            if (lineSegments1D.Count < 2)
            {
                // With fewer than two entries the list is mapped as it is, which may be just the
                // original or nothing.
                return lineSegmentConverter.TransformLineSegments(lineSegments1D);
            }
            var thisLineSegment = lineSegments1D[0];
            var otherLineSegment = lineSegments1D[1];
            if (!thisLineSegment.IsParallelIntersecting(otherLineSegment).Tolerance(tolerance))
            {
                return lineSegmentConverter.TransformLineSegments(new List<LineSegment1D> { thisLineSegment });
            }
            var thisMin = thisLineSegment.Min();
            var thisMax = thisLineSegment.Max();
            var otherMin = otherLineSegment.Min();
            var otherMax = otherLineSegment.Max();
            var result = new List<LineSegment1D>();
            // A left remainder exists only if the original starts more than the tolerance before
            // the other; e.g. 0..10 minus 3..6 gives 0..3 here.
            if (thisMin < otherMin - tolerance)
            {
                result.Add(LineSegment1D.NewLineSegment()
                    .Point1(thisMin)
                    .Point2(otherMin));
            }
            // The right remainder follows the same rule; the example gives 6..10. If the other
            // covers the original fully, the result is empty.
            if (otherMax + tolerance < thisMax)
            {
                result.Add(LineSegment1D.NewLineSegment()
                   .Point1(otherMax)
                   .Point2(thisMax));
            }
            // Each piece runs from low to high regardless of the original's direction.
            return lineSegmentConverter.TransformLineSegments(result);
        }
    }
}
