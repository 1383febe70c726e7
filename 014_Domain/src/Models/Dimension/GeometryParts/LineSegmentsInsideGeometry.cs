using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces;
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry.Builder.Common;
using Common.Math.Comparer;

namespace Domain.Models.Dimension.GeometryParts
{
    /// <summary>
    /// Returns all fragments of an infinite <see cref="Line2D"/> that lie
    /// inside an <see cref="IGeometry"/> by splitting the line at every edge
    /// intersection and testing each resulting fragment.
    /// </summary>
    public class LineSegmentsInsideGeometry : ICalculate<IEnumerable<LineSegment2D>>
    {
        private readonly IGeometry geometry;
        private readonly Line2D line;

        public LineSegmentsInsideGeometry(IGeometry geometry, Line2D line)
        {
            this.geometry = geometry;
            this.line = line;
        }

        public IToleranceBuilder<IEnumerable<LineSegment2D>> InitializeToleranceBuilder() =>
            new ToleranceBuilder<IEnumerable<LineSegment2D>>(this);

        public IEnumerable<LineSegment2D> Calculate(double tolerance)
        {
            var parameters = FindEdgeIntersectionParameters(tolerance);

            // A line that misses the geometry, or only touches it at one point, yields no spans.
            if (parameters.Count < 2)
                return Enumerable.Empty<LineSegment2D>();

            return BuildInsideSegments(parameters, tolerance);
        }

        // ── Helpers ──────────────────────────────────────────────────────────────

        /// <summary>
        /// Collects the 1D scalar positions along <see cref="line"/> at which the
        /// line crosses any non-parallel edge of the geometry.
        /// A <see cref="SortedSet{T}"/> keeps them in ascending order and eliminates
        /// duplicates from corner hits.
        /// </summary>
        private SortedSet<double> FindEdgeIntersectionParameters(double tolerance)
        {
            DoubleComparer doubleComparer = new DoubleComparer(tolerance);
            var parameters = new SortedSet<double>(Comparer<double>.Create((a, b) => doubleComparer.Equals(a, b) ? 0 : a.CompareTo(b)));

            foreach (IEdge edge in geometry.GetAllEdges()
                .Where(edge => edge.GetBoundingBox2D().IsIntersecting(line.GetBoundingBox2D()))
                .Where(edge => edge.EdgeType != EdgeType.Line || !edge.GetDirection().IsParallel(line.Direction, 6)))
            {
                foreach (Point2D p in edge.GetIntersection(line).Where(p => p != null))
                {
                    // No clipping is done here, since the line is unbounded and every crossing
                    // counts.
                    parameters.Add(line.GetPoint1D(p));
                }
            }
            return parameters;
        }

        /// <summary>
        /// Walks consecutive parameter pairs (t₁, t₂, … tₙ), evaluates the midpoint
        /// of each span, and keeps only the spans that are actually inside the geometry.
        /// </summary>
        private List<LineSegment2D> BuildInsideSegments(SortedSet<double> parameters, double tolerance)
        {
            var insideSegments = new List<LineSegment2D>();
            // ElementAt on a SortedSet walks from the start each time, so this loop is quadratic
            // in the number of crossings.
            for (int i = 0; i < parameters.Count - 1; i++)
            {
                var lineSegment = line.GetLineSegment(LineSegment1D.NewLineSegment()
                    .Point1(parameters.ElementAt(i)).Point2(parameters.ElementAt(i + 1)));

                // Evaluate the midpoint to confirm the span is interior to the geometry
                if (geometry.IsPointInside(lineSegment.GetCenter(), tolerance))
                    insideSegments.Add(lineSegment);
            }
            return insideSegments;
        }
    }
}
