/*
 * Removes every other segment in turn from the original and keeps the surviving pieces after each
 * step, so the result is what remains of the original once all the others are taken out along
 * their line.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class RemoveMultipleFromThis<TLineSegment, TPoint> : ICalculate<IEnumerable<TLineSegment>>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public RemoveMultipleFromThis(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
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
            // Indexes [0] without a count check, so the converter must return at least one
            // segment.
            var thisLineSegment = lineSegments1D[0];
            var result =
                new List<LineSegment1D>
                {
                    thisLineSegment
                };
            foreach (var otherLineSegment in lineSegments1D.Skip(1))
            {
                // The count is fixed before the loop, so only pieces present at the start of this
                // step are processed. Each is taken from the front, its remainders are appended at
                // the back, and then it is removed. E.g. [0..10] minus 3..6 becomes [0..3, 6..10].
                for(int i = 0, end = result.Count; i < end; i++)
                {
                    result.AddRange(result[0].RemoveFromThis(otherLineSegment).Tolerance(tolerance));
                    result.RemoveAt(0);
                }
            }
            return lineSegmentConverter.TransformLineSegments(result);
        }
    }
}
