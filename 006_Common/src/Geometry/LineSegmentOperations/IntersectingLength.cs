/*
 * Gets the points that ParallelIntersections returns for the converter's segments. It then
 * measures the 1D distance between the first two as the length the segments share.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class IntersectingLength<TLineSegment, TPoint> : ICalculate<double>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;

        public IntersectingLength(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            this.lineSegmentConverter = lineSegmentConverter;
        }
        public IToleranceBuilder<double> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<double>(this);
        }

        public double Calculate(double tolerance)
        {
            List<TPoint> intersecting = new ParallelIntersections<TLineSegment, TPoint>(lineSegmentConverter).Calculate(tolerance).ToList();

            // Fewer than two points gives a length of 0.
            if (intersecting.Count < 2)
            {
                return 0;
            }

            // Abs makes the result independent of the order of the two points. For example,
            // coordinates 2 and 6 give 4 either way.
            return System.Math.Abs(
                lineSegmentConverter.TransformPoint(intersecting[0]) -
                lineSegmentConverter.TransformPoint(intersecting[1]));
        }
    }
}
