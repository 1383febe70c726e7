/*
 * Cuts the original segment at the endpoints of the segments on its line that fall inside it. All
 * endpoints go into a set deduplicated by a DoubleComparer built from the tolerance, and they are
 * sorted. Each pair of consecutive values inside the original's range becomes a piece. The pieces
 * are turned to the original's direction before mapping back.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class Split<TLineSegment, TPoint> : ICalculate<IEnumerable<TLineSegment>>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public Split(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<IEnumerable<TLineSegment>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<TLineSegment>>(this);
        }

        public IEnumerable<TLineSegment> Calculate(double tolerance)
        {
            // Endpoints are deduplicated with a comparer built from the tolerance rather than by
            // exact equality.
            var points = new HashSet<double>(new DoubleComparer(tolerance));
            var lineSegments1D = lineSegmentConverter.GetLineSegments(tolerance);
            foreach (var lineSegment in lineSegments1D)
            {
                points.Add(lineSegment.Point1);
                points.Add(lineSegment.Point2);
            }
            var orderedPoints = points.OrderBy(x => x).ToList();
            var referenceLineSegment = lineSegments1D[0];
            var min = referenceLineSegment.Min();
            var max = referenceLineSegment.Max();
            var result = new List<LineSegment1D>();
            // points.Count equals orderedPoints.Count, so i + 1 stays within range.
            for (var i = 0; i < points.Count - 1; i++)
            {
                var number = orderedPoints[i];
                // Cut values below the original are skipped, and the loop stops at the first pair
                // reaching past its max. E.g. original 2..8 with another 0..5 gives sorted 0, 2,
                // 5, 8 and pieces 2..5 and 5..8.
                if (number < min)
                {
                    continue;
                }
                if (max < orderedPoints[i + 1])
                {
                    break;
                }
                result.Add(LineSegment1D.NewLineSegment().Point1(number).Point2(orderedPoints[i + 1]));
            }
            // Pieces are built low to high; for an original pointing the other way, each piece is
            // reversed on its own while the list order stays low to high.
            if (!lineSegments1D[0].IsPositiveDirection())
            {
                foreach (var lineSegment in result)
                {
                    lineSegment.SwitchDirection();
                }
            }
            return lineSegmentConverter.TransformLineSegments(result);
        }
    }
}
