/*
 * Converts a clipped geometry back into the domain Geometry type. Its outer contour and each hole,
 * all given as point lists, become closed contours of straight-line edges. Holes are converted
 * lazily through Select, so the conversion runs each time the holes are enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using GeometryMerge;
using Contour = Domain.Models.Dimension.GeometryParts.Contour;


namespace Domain.Services.Geometry
{
    internal class ClippedGeometryConverter
    {
        private readonly ClippedGeometry clippedGeometry;

        internal ClippedGeometryConverter(ClippedGeometry clippedGeometry)
        {
            this.clippedGeometry = clippedGeometry;
        }

        internal IGeometry ConvertToGeometry()
        {
            return new Models.Dimension.GeometryParts.Geometry()
            {
                OuterGeometry = ToContour(clippedGeometry.OuterGeometry().GetPoints()),
                Holes = clippedGeometry.Holes().Select(x => ToContour(x.GetPoints()))
            };
        }

        /// <summary>
        /// For n points, this creates n-1 edges between consecutive points and then one closing
        /// edge from the last point to the first. Example: the points A, B, C, D give AB, BC, CD,
        /// DA. An empty list throws at points[0], and a single point gives one edge from that point
        /// to itself.
        /// </summary>
        private Contour ToContour(IReadOnlyList<Point> points)
        {
            var edges = new List<IEdge>();
            for (var i = 0; i < points.Count - 1; i++)
            {
                var start = points[i];
                var end = points[i + 1];
                var edge = new Edge()
                {
                    Points = new List<Point2D>() { new Point2D(start.X, start.Y), new Point2D(end.X, end.Y) },
                    EdgeType = EdgeType.Line
                };
                edges.Add(edge);
            }

            var firstPoint = points[0];
            var lastPoint = points[points.Count - 1];

            var edge1 = new Edge()
            {
                Points = new List<Point2D>() { new Point2D(lastPoint.X, lastPoint.Y), new Point2D(firstPoint.X, firstPoint.Y) },
                EdgeType = EdgeType.Line
            };
            edges.Add(edge1);
            return new Contour(edges);
        }
    }
}
