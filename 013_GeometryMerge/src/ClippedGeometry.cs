/*
 * Turns one clipping result, held as integer Clipper2 paths, into real-unit contours. The
 * constructor takes the first positive-orientation path as the outer contour and the negative ones
 * as holes, scaling their coordinates by the tolerance. Area is computed once from the paths and
 * then cached.
 */
using System.Collections.Generic;
using Clipper2Lib;

namespace GeometryMerge
{
    public class ClippedGeometry
    {
        private Paths64? path;
        private readonly double tolerance;

        private Contour? outerGeometry;
        private readonly List<Contour> holes = new();
        private double area;

        internal ClippedGeometry(Paths64? path, double tolerance)
        {
            this.path = path;
            this.tolerance = tolerance;
            SetPath();
        }

        public double Area()
        {
            if (path == null) return area;
            // Signed areas add up, so holes subtract from the total. Multiplying by tolerance
            // squared converts integer units to real units, e.g. 20000 × 0.01² = 2.0.
            area = Clipper.Area(path) * tolerance * tolerance;
            // Dropping the paths makes every later call return the cached value.
            path = null;
            return area;
        }

        public Contour? OuterGeometry()
        {
            return outerGeometry;
        }

        public List<Contour> Holes()
        {
            return holes;
        }

        private void SetPath()
        {
            if (GetOuterGeometry() is not { } outerGeometry) return;
            foreach (var polygon in path.ToArray())
            {
                // A hole whose first vertex lies on the outer edge is not kept.
                if (!Clipper.IsPositive(polygon) &&
                    Clipper.PointInPolygon(polygon.ToArray()[0], outerGeometry) != PointInPolygonResult.IsOn)
                {
                    holes.Add(new Contour(polygon, tolerance));
                }
            }
        }


        private Path64? GetOuterGeometry()
        {
            foreach (var polygon in path.ToArray())
            {
                if (Clipper.IsPositive(polygon))
                {
                    outerGeometry = new Contour(polygon, tolerance);
                    return polygon;
                }
            }

            return null;
        }
    }
}
