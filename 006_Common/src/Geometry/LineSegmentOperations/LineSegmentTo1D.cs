/*
 * Expresses the second segment from the parallel converter as a 1D range measured from the first
 * segment's Point1 and scaled by the first segment's direction, so the reference start sits at 0.
 */
namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class LineSegmentTo1D<TLineSegment, TPoint>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentPoint;

        public LineSegmentTo1D(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentPoint)
        {
            this.lineSegmentPoint = lineSegmentPoint;
        }

        public LineSegment1D Calculate()
        {
            // An infinite tolerance is passed so that no segment is dropped for lying off the
            // reference line; the list must still hold at least two entries.
            var lineSegments1D = lineSegmentPoint.GetLineSegments(double.PositiveInfinity);
            var referenceLineSegment = lineSegments1D[0];
            var direction = referenceLineSegment.GetDirection();
            var firstPoint = direction * referenceLineSegment.Point1;
            // E.g. with direction 1 and a reference Point1 of 3, another segment 5..9 becomes
            // 2..6.
            return LineSegment1D.NewLineSegment()
                .Point1(direction * lineSegments1D[1].Point1 - firstPoint)
                .Point2(direction * lineSegments1D[1].Point2 - firstPoint);
        }
    }
}
