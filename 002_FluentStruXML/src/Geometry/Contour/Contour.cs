// One closed outline (outer geometry or a hole) of a shell, section or load,
// as the contour builders fill it, in the plane's local coordinates.
using System;
using System.Collections.Generic;
using System.Linq;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Geometry.Contour
{
    public class Contour
    {
        public List<Edge> Edges { get; } = new List<Edge>();

        public double Area(bool hole = false)
        {
            return new ContourCalculator(this).Area(hole);
        }

        public Point2D StaticalMoment(bool hole)
        {
            return new ContourCalculator(this).StaticalMoment(hole);
        }

        /// <summary>
        /// The smallest x and y the edges reach; a circle or arc counts with its full radius.
        /// </summary>
        public Point2D GetMinimumSizesXY()
        {
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            foreach (var edge in Edges)
            {
                var reach = edge.EdgeType == EdgeType.Line ? 0 : edge.Radius;
                foreach (var point in edge.Points)
                {
                    minX = Math.Min(minX, point.X - reach);
                    minY = Math.Min(minY, point.Y - reach);
                }
            }

            return Edges.Any() ? new Point2D(minX, minY) : new Point2D(0, 0);
        }
    }
}
