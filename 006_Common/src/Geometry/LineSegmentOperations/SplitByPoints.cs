/*
 * Splits a 1D segment at a set of coordinates into consecutive pieces. Candidate points off the
 * segment are dropped, near-equal points are merged with the segment's end points, and the
 * survivors are sorted along the segment's direction so each adjacent pair becomes one piece.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class SplitByPoints<TLineSegment> : ICalculate<IEnumerable<TLineSegment>>
    {
        private readonly ILineSegmentPoint<TLineSegment> lineSegmentPoint;

        public SplitByPoints(ILineSegmentPoint<TLineSegment> lineSegmentPoint)
        {
            this.lineSegmentPoint = lineSegmentPoint;
        }

        public IToleranceBuilder<IEnumerable<TLineSegment>> InitializeToleranceBuilder() =>
            new ToleranceBuilder<IEnumerable<TLineSegment>>(this);

        public IEnumerable<TLineSegment> Calculate(double tolerance)
        {
            var points = lineSegmentPoint.GetPoints(tolerance);

            var hashset = new HashSet<double>(new DoubleComparer(tolerance));
            foreach (var point in points)
            {
                if (lineSegmentPoint.GetLineSegment().IsOnSegment(point).Tolerance(tolerance))
                {
                    hashset.Add(point);
                }
            }

            // End points are added after the inner points, so an inner point within tolerance of
            // an end takes that end's place as a piece boundary.
            hashset.UnionWith(lineSegmentPoint.GetLineSegment().GetEndPoints());

            var output = new List<TLineSegment>();
            // Example: segment 0 to 10, points 3, 3.0000001 and 12 with tolerance 0.001 keep {0,
            // 3, 10} and give pieces 0–3 and 3–10; for a segment running 10 to 0, descending order
            // gives 10–3 and 3–0.
            if (lineSegmentPoint.GetLineSegment().IsPositiveDirection())
            {
                var ordered = hashset.OrderBy(y => y).ToList();
                for (int i = 0; i < ordered.Count - 1; i++)
                {
                    output.Add(
                        lineSegmentPoint.ToLineSegment(
                            ordered[i],
                            ordered[i + 1]));
                }
            }
            else
            {
                var ordered = hashset.OrderByDescending(y => y).ToList();
                for (int i = 0; i < ordered.Count - 1; i++)
                {
                    output.Add(
                        lineSegmentPoint.ToLineSegment(
                            ordered[i],
                            ordered[i + 1]));
                }
            }

            return output;
        }
    }
}
