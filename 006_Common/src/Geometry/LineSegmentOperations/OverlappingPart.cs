/*
 * Finds the parts of the original segment that are covered by other segments on its line.
 * SplitInSmallSegments cuts the second segment into pieces using the remaining segments, and each
 * piece is intersected with the original. Every piece that yields two crossing values becomes one
 * 1D result, turned to the original's direction before mapping back.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class OverlappingPart<TLineSegment, TPoint> : ICalculate<IEnumerable<TLineSegment>>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public OverlappingPart(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<IEnumerable<TLineSegment>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<TLineSegment>>(this);
        }

        public IEnumerable<TLineSegment> Calculate(double tolerance)
        {
            var result = new List<LineSegment1D>();
            var lineSegments1D = lineSegmentConverter.GetLineSegments(tolerance);
            // With no other segment there is no overlap, so an empty list is mapped back.
            if (lineSegments1D.Count < 2)
            {
                return lineSegmentConverter.TransformLineSegments(result);
            }
            var first = lineSegments1D.First();
            foreach (var lineSegment1D in lineSegments1D[1].SplitInSmallSegments(lineSegments1D.Skip(2)).Tolerance(tolerance))
            {
                var overlappings = first.ParallelIntersections(lineSegment1D).Tolerance(tolerance).ToList();
                // Only pieces with at least two values form a segment; a single value, such as a
                // touching point, is skipped.
                if (overlappings.Count >= 2)
                {
                    var newLineSegment = LineSegment1D.NewLineSegment().Point1(overlappings[0]).Point2(overlappings[1]);
                    // Each overlap is turned to run the same way as the original.
                    if (newLineSegment.IsPositiveDirection() != first.IsPositiveDirection())
                    {
                        newLineSegment.SwitchDirection();
                    }
                    result.Add(newLineSegment);
                }
            }
            return lineSegmentConverter.TransformLineSegments(result);
        }
    }
}
