/*
 * Joins touching 3D segments that lie on the same infinite line, where the input may span many
 * lines. For each unique line, the segments equal to it within tolerance go to JoinWherePossible
 * through a LineSegmentsParallel3D converter. All joined results are concatenated.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class JoinWherePossible3D : ICalculate<IEnumerable<LineSegment3D>>
    {
        private readonly List<LineSegment3D> lineSegments;

        public JoinWherePossible3D(List<LineSegment3D> lineSegments)
        {
            // Keeps a reference to the caller's list, so changes made before Calculate runs are
            // seen.
            this.lineSegments = lineSegments;
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<LineSegment3D>>(this);
        }

        public IEnumerable<LineSegment3D> Calculate(double tolerance)
        {
            List<LineSegment3D> result = new List<LineSegment3D>();
            foreach (Line3D uniqueLine in lineSegments.GetUniqueLines(tolerance))
            {
                List<LineSegment3D> segments = lineSegments.Where(x => x.Get3DLine().Equals(uniqueLine).Tolerance(tolerance)).ToList();
                // Skips a unique line that no segment matches, since First() below throws on an
                // empty list.
                if (!segments.Any())
                {
                    continue;
                }

                // The first segment on the line is passed as the converter's reference segment,
                // together with every segment on that line.
                IEnumerable<LineSegment3D> lineSegmentsOnLine = new JoinWherePossible<
                    LineSegment3D, Point3D>(new LineSegmentsParallel3D(segments.First(), segments))
                    .InitializeToleranceBuilder()
                    .Tolerance(tolerance);

                result.AddRange(lineSegmentsOnLine);
            }

            return result;
        }
    }
}
