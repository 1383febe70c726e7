/*
 * Cuts possibly overlapping 1D segments into small pieces at every distinct end point and keeps
 * the pieces lying on the segments. Overlapping segments are joined, all end points go into a
 * sorted set, and one pass walks the joined segments while popping points in ascending order. Each
 * consecutive pair of popped points becomes a candidate piece, and the converter turns the kept
 * pieces back into the caller's segment type.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class SplitInSmallSegments<TLineSegment, TPoint> : ICalculate<IEnumerable<TLineSegment>>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public SplitInSmallSegments(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<IEnumerable<TLineSegment>> InitializeToleranceBuilder() =>
            new ToleranceBuilder<IEnumerable<TLineSegment>>(this);

        public IEnumerable<TLineSegment> Calculate(double tolerance)
        {
            var lineSegment1D = lineSegmentConverter.GetLineSegments(tolerance).ToList();

            if (lineSegment1D.Count == 0)
            {
                return Enumerable.Empty<TLineSegment>();
            }

            var uniqueLineSegment = lineSegment1D
                .First()
                .JoinWherePossible(lineSegment1D)
                .Tolerance(tolerance).ToList();
            // Values within tolerance compare as equal, so near-duplicate end points are stored
            // once and Min yields them in ascending order.
            var hashset = new SortedSet<double>(Comparer<double>.Create(
                (a, b) => new DoubleComparer(tolerance).Equals(a, b) ? 0 : a.CompareTo(b)));
            foreach (var lineSegment in lineSegment1D)
            {
                hashset.Add(lineSegment.Point1);
                hashset.Add(lineSegment.Point2);
            }

            var output = new List<LineSegment1D>(hashset.Count - 1);
            double lastPoint = double.NaN;
            for (int i = 0; i < uniqueLineSegment.Count;)
            {
                // Once the last point reaches the end of the current joined segment, the walk
                // moves to the next joined segment without consuming a point.
                if (!double.IsNaN(lastPoint) && uniqueLineSegment[i].Point2 < lastPoint + tolerance)
                {
                    i++;
                    continue;
                }

                var newPoint = hashset.Min;
                hashset.Remove(newPoint);

                if (!double.IsNaN(lastPoint))
                {
                    var newLineSegment = LineSegment1D.NewLineSegment()
                        .Point1(lastPoint)
                        .Point2(newPoint);

                    // A candidate is kept only when it meets the current joined segment in at
                    // least two points; Take(2) stops the enumeration at two.
                    if (uniqueLineSegment[i].ParallelIntersections(newLineSegment).Tolerance(tolerance).Take(2)
                            .Count() >= 2)
                    {
                        output.Add(newLineSegment);
                    }
                }

                lastPoint = newPoint;
                // Stops when no points remain or every remaining point lies below the current
                // joined segment's start.
                if (hashset.Count == 0 || hashset.Max < uniqueLineSegment[i].Point1)
                {
                    break;
                }
            }

            return lineSegmentConverter.TransformLineSegments(output);
        }
    }
}
