/*
 * Collects one region's outline and holes, snapping real coordinates to an integer grid whose
 * spacing is the tolerance, and hands back the next builder stage on Build.
 */
using System;
using System.Collections.Generic;
using Clipper2Lib;

namespace GeometryMerge.Geometry
{
    internal class Shape<T> : IShapeBuilder<T>
    {
        private readonly T? builder;
        private readonly double tolerance;
        private Path64 currentShape;
        private readonly Path64 outerGeometry = new();
        private readonly List<Path64> holes = new();

        internal Shape(T? builder, double tolerance)
        {
            // Points go into the outline until NewHole switches to a fresh hole; nothing switches
            // back to the outline.
            currentShape = outerGeometry;
            this.builder = builder;
            this.tolerance = tolerance;
        }


        public IShapeBuilder<T> NewHole()
        {
            var newHole = new Path64();
            currentShape = newHole;
            holes.Add(newHole);
            return this;
        }

        public IShapeBuilder<T> AddPoint(double x, double y)
        {
            // Divides by tolerance and rounds: x = 1.236 with tolerance 0.01 becomes 124. The
            // tolerance must be nonzero for the conversion to succeed.
            currentShape.Add(new Point64(Convert.ToInt64(Math.Round(x / tolerance)),
                Convert.ToInt64(Math.Round(y / tolerance))));
            return this;
        }

        public IShapeBuilder<T> AddPoints(List<(double X, double Y)> points)
        {
            foreach (var point in points)
            {
                AddPoint(point.X, point.Y);
            }

            return this;
        }

        public IEnumerable<Path64> Paths()
        {
            // The outline comes first, then the holes in creation order.
            var polygons = new List<Path64> { outerGeometry };
            polygons.AddRange(holes);
            return new Paths64(polygons);
        }

        public T? Build()
        {
            return builder;
        }
    }
}
