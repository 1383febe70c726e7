/*
 * Returns where the original segment and the first other segment overlap on their shared line. It
 * returns nothing if either is missing, shorter than the tolerance, or farther apart than the
 * tolerance. It returns one point if the overlap is within tolerance of a single value, and
 * otherwise the overlap's two ends. The 1D results are mapped back to points through the
 * converter.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System;
using System.Collections.Generic;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class ParallelIntersections<TLineSegment, TPoint> : ICalculate<IEnumerable<TPoint>>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public ParallelIntersections(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<IEnumerable<TPoint>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<TPoint>>(this);
        }

        public IEnumerable<TPoint> Calculate(double tolerance)
        {
            var lineSegments = lineSegmentConverter.GetLineSegments(tolerance);
            if(lineSegments.Count < 2)
            {
                return new List<TPoint>();
            }
            var thisLineSegment = lineSegments[0];
            // A segment shorter than the tolerance is treated as degenerate and gives no
            // intersection.
            if (thisLineSegment.GetLength() < tolerance)
            {
                return new List<TPoint>();
            }
            var otherLineSegment = lineSegments[1];
            if (otherLineSegment.GetLength() < tolerance)
            {
                return new List<TPoint>();
            }
            // The overlap runs from the larger minimum to the smaller maximum; e.g. 0..4 and 3..7
            // give 3..4.
            var minimum = System.Math.Max(thisLineSegment.Min(), otherLineSegment.Min());
            var maximum = System.Math.Min(thisLineSegment.Max(), otherLineSegment.Max());
            // A gap up to the tolerance still counts as touching. E.g. 0..4 and 4.05..7 with
            // tolerance 0.1 give minimum 4.05 and maximum 4, which falls through to the
            // single-point case.
            if (maximum < minimum - tolerance)
            {
                return new List<TPoint>();
            }
            // Covers touching ends and small gaps; in the example above the one point returned is
            // at 4.05.
            if (System.Math.Abs(minimum - maximum) < tolerance)
            {
                return
                    new List<TPoint>
                    {
                        lineSegmentConverter.TransformPoint(minimum)
                    };
            }
            // The lower end comes before the higher end along the 1D axis, whatever the direction
            // of either segment.
            return
                new List<TPoint>
                {
                    lineSegmentConverter.TransformPoint(minimum),
                    lineSegmentConverter.TransformPoint(maximum)
                };
        }
    }
}
