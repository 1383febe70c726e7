/*
 * Joins touching 2D segments that lie on the same infinite line, where the input may span many
 * lines. For each unique line, the segments equal to it within tolerance go to JoinWherePossible
 * through a LineSegmentsParallel2D converter. The joined results for all lines are then
 * concatenated.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class JoinWherePossible2D : ICalculate<IEnumerable<LineSegment2D>>
    {
        private readonly List<LineSegment2D> lineSegments;

        /// <summary>
        /// Stores the caller's list itself, not a copy, so Calculate reads it as it stands at that
        /// time.
        /// </summary>
        public JoinWherePossible2D(List<LineSegment2D> lineSegments)
        {
            this.lineSegments = lineSegments;
        }

        public IToleranceBuilder<IEnumerable<LineSegment2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<LineSegment2D>>(this);
        }

        public IEnumerable<LineSegment2D> Calculate(double tolerance)
        {
            List<LineSegment2D> result = new List<LineSegment2D>();
            foreach (Line2D uniqueLine in lineSegments.GetUniqueLines(tolerance))
            {
                List<LineSegment2D> segments = lineSegments.Where(x => x.GetLine().Equals(uniqueLine).Tolerance(tolerance)).ToList();
                // Skips a unique line that no segment matches under the equality test, since
                // First() below throws on an empty list.
                if (!segments.Any())
                {
                    continue;
                }

                // The first segment on the line is passed as the converter's reference segment,
                // alongside all segments on that line.
                IEnumerable<LineSegment2D> lineSegmentsOnLine = new JoinWherePossible<
                    LineSegment2D, Point2D>(new LineSegmentsParallel2D(segments.First(), segments))
                    .InitializeToleranceBuilder()
                    .Tolerance(tolerance);

                result.AddRange(lineSegmentsOnLine);
            }

            return result;
        }
    }
}
