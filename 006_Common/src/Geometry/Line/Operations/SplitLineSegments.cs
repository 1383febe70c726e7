/*
 * Cuts the part of a 3D line spanned by a set of segments into consecutive pieces at every segment
 * endpoint. Endpoints are projected to 1D positions along the line, collapsed by a tolerance-based
 * comparer and sorted. Each neighbouring pair of positions then becomes a new segment mapped back
 * onto the line.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.Line.Operations
{
    internal class SplitLineSegments : ICalculate<IEnumerable<LineSegment3D>>
    {
        private readonly Line3D line;
        private readonly List<LineSegment3D> lineSegments;

        public SplitLineSegments(Line3D line, IEnumerable<LineSegment3D> lineSegments)
        {
            this.line = line;
            this.lineSegments = lineSegments.ToList();
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<LineSegment3D>>(this);
        }

        public IEnumerable<LineSegment3D> Calculate(double tolerance)
        {
            List<LineSegment3D> result = new List<LineSegment3D>();
            // Empty input returns an empty list instead of failing on the steps below.
            if (!lineSegments.Any())
            {
                return result;
            }

            // The comparer takes the tolerance, so the set keeps one position among those it
            // treats as equal. Shared endpoints of touching segments then give a single cut.
            HashSet<double> values = new HashSet<double>(new DoubleComparer(tolerance));

            foreach (LineSegment3D segment in lineSegments)
            {
                values.Add(line.GetPoint1D(segment.Point1));
                values.Add(line.GetPoint1D(segment.Point2));
            }

            List<double> list = values.OrderBy(x => x).ToList();
            // Fewer than two distinct positions leaves nothing to cut between. An example is every
            // endpoint collapsing to one position.
            if (list.Count < 2)
            {
                return result;
            }

            // Example: segments [0,4] and [2,6] give positions 0, 2, 4 and 6, and pieces [0,2],
            // [2,4] and [4,6]. A gap between disjoint segments also becomes a piece.
            for (int i = 0; i < list.Count - 1; i++)
            {
                LineSegment3D segment = LineSegment3D.NewLineSegment()
                    .Point1(line.GetPointOnLine(list[i]))
                    .Point2(line.GetPointOnLine(list[i + 1]));

                result.Add(segment);
            }

            return result;
        }
    }
}
