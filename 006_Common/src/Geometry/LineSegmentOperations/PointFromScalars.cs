/*
 * Turns scalar offsets along the converter's first segment into points. Each scalar is scaled by
 * that segment's direction, added to its Point1, and mapped back through the converter.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class PointFromScalars<TLineSegment, TPoint>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentPoint;
        private readonly IEnumerable<double> scalars;

        public PointFromScalars(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentPoint, IEnumerable<double> scalars)
        {
            this.lineSegmentPoint = lineSegmentPoint;
            this.scalars = scalars;
        }

        public List<TPoint> Calculate()
        {
            var result = new List<TPoint>();
            // A fixed tolerance of 0.001 is used, and only the first, reference segment is read.
            var lineSegments1D = lineSegmentPoint.GetLineSegments(0.001);
            // A converter can return no segments (the 3D one drops short ones); then no points are
            // produced.
            if (!lineSegments1D.Any())
            {
                return result;
            }
            var referenceLineSegment = lineSegments1D[0];
            var direction = referenceLineSegment.GetDirection();
            foreach (var scalar in scalars)
            {
                // E.g. Point1 = 2 with direction -1 and scalar 3 gives the 1D position -1.
                var point = referenceLineSegment.Point1 + direction * scalar;
                result.Add(lineSegmentPoint.TransformPoint(point));
            }
            return result;
        }
    }
}
