/*
 * Filters a set of 3D segments down to those whose supporting line equals a given line within a
 * tolerance. The input is copied into a list at construction, so later changes to the caller's
 * sequence are not seen.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Geometry.EqualityComparer;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.Line.Operations
{
    internal class LineSegmentsOnLine : ICalculate<IEnumerable<LineSegment3D>>
    {
        private readonly Line3D line;
        private readonly List<LineSegment3D> lineSegments;

        public LineSegmentsOnLine(Line3D line, IEnumerable<LineSegment3D> lineSegments)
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
            // Where is lazy, so the filter runs each time the result is enumerated, with this
            // call's tolerance.
            return lineSegments
                .Where(x => line.Equals(x.Get3DLine()).Tolerance(tolerance));
        }
    }
}
