using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Math.Comparer;

namespace Domain.Models.Dimension.GeometryParts
{
    /// <summary>
    /// Determines the part of a <see cref="LineSegment2D"/> that lies inside an
    /// <see cref="IGeometry"/> by splitting the line at every edge intersection
    /// and testing each resulting fragment.  Endpoints of the segment that are
    /// already inside the geometry are also accepted as anchors.
    /// </summary>
    public class LineSegmentInsideGeometry : ICalculate<IEnumerable<LineSegment2D>>
    {
        private readonly IGeometry geometry;
        private readonly LineSegment2D lineSegment;
        private readonly Line2D line;

        public LineSegmentInsideGeometry(IGeometry geometry, ILineSegment2DExtension extension)
        {
            this.geometry = geometry;
            lineSegment = extension.GetLineSegment();
            line = lineSegment.GetLine();
        }

        public IToleranceBuilder<IEnumerable<LineSegment2D>> InitializeToleranceBuilder() =>
            new ToleranceBuilder<IEnumerable<LineSegment2D>>(this);

        public IEnumerable<LineSegment2D> Calculate(double tolerance)
        {
            // Collect intersection parameters from every non-parallel edge
            SortedSet<double> parameters = FindEdgeIntersectionParameters(tolerance);

            // Include segment endpoints that are already inside the geometry
            AddEndpointsIfInside(parameters, tolerance);

            // With fewer than two parameters there is no span to test, for example a segment
            // touching the geometry at one point.
            if (parameters.Count < 2)
                return Enumerable.Empty<LineSegment2D>();

            // Build candidate segments from consecutive parameter pairs and
            // retain only those that are inside the geometry
            List<LineSegment1D> insideSegments = BuildInsideSegments(parameters, tolerance);

            return ClipToInputSegment(insideSegments);
        }

        // ── Helpers ──────────────────────────────────────────────────────────────

        /// <summary>
        /// Returns the sorted set of 1D parameters along <see cref="line"/> at which
        /// the line crosses any non-parallel edge of the geometry.
        /// </summary>
        private SortedSet<double> FindEdgeIntersectionParameters(double tolerance)
        {
            DoubleComparer doubleComparer = new DoubleComparer(tolerance);
            // Values within tolerance compare as equal, so a hit near an existing parameter is
            // dropped rather than added. That merges the twin hits where two edges meet at a
            // corner. Insertion order decides which of two near values survives.
            var parameters = new SortedSet<double>(Comparer<double>.Create((a, b) => doubleComparer.Equals(a, b) ? 0 : a.CompareTo(b)));

            foreach (IEdge edge in geometry.GetAllEdges()
                .Where(edge => edge.GetBoundingBox2D().IsIntersecting(line.GetBoundingBox2D()))
                .Where(edge => edge.EdgeType != EdgeType.Line || !edge.GetDirection().IsParallel(line.Direction, 6)))
            {
                foreach (Point2D p in edge.GetIntersection(line).Where(p => p != null))
                {
                    // Hits on the infinite line but off the segment are discarded, so only
                    // crossings within the segment split it.
                    if (lineSegment.IsOn(p).Tolerance(tolerance))
                        parameters.Add(line.GetPoint1D(p));
                }
            }
            return parameters;
        }

        /// <summary>
        /// Adds the parameters of the segment's own endpoints when they are
        /// inside the geometry.
        /// </summary>
        private void AddEndpointsIfInside(SortedSet<double> parameters, double tolerance)
        {
            if (geometry.IsPointInside(lineSegment.Point1, tolerance))
                parameters.Add(line.GetPoint1D(lineSegment.Point1));
            if (geometry.IsPointInside(lineSegment.Point2, tolerance))
                parameters.Add(line.GetPoint1D(lineSegment.Point2));
        }

        /// <summary>
        /// Walks consecutive parameter pairs and keeps spans that lie inside
        /// the geometry, building a <see cref="LineSegment1D"/> for each valid span.
        /// </summary>
        private List<LineSegment1D> BuildInsideSegments(SortedSet<double> parameters, double tolerance)
        {
            var insideSegments = new List<LineSegment1D>();
            // Adjacent parameters bound a span that crosses no edge. Each span is then wholly
            // inside or wholly outside, so one test per span is enough.
            for (int i = 0; i < parameters.Count - 1; i++)
            {
                var lineSegment1D = LineSegment1D.NewLineSegment()
                    .Point1(parameters.ElementAt(i))
                    .Point2(parameters.ElementAt(i + 1));

                if (geometry.IsLineSegmentInside(line.GetLineSegment(lineSegment1D)))
                    insideSegments.Add(lineSegment1D);
            }
            return insideSegments;
        }

        /// <summary>
        /// Intersects every inside-fragment with <see cref="line"/>'s 1D representation
        /// of the input segment, discarding regions that fall outside the original segment.
        /// </summary>
        private IEnumerable<LineSegment2D> ClipToInputSegment(List<LineSegment1D> insideSegments)
        {
            // The endpoints of the segment are only parameters when they are inside. Clipping
            // against the segment's own 1D range keeps any span from reaching past the input.
            var clipped = line.Get1DLineSegment(lineSegment)
                .GetOverlappingParts(insideSegments)
                .ToleranceDefault();
            return line.GetLineSegments(clipped);
        }

        
    }
}
