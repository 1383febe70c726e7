/*
 * Converts one integer Clipper2 path into a list of real-unit points by multiplying each
 * coordinate by the tolerance.
 */
using System.Collections.Generic;
using Clipper2Lib;

namespace GeometryMerge
{
    public class Contour
    {
        private readonly List<Point> path = new();

        public Contour(Path64 path64, double tolerance)
        {
            foreach (var p in path64.ToArray())
            {
                path.Add(new Point(p, tolerance));
            }
        }

        public List<Point> GetPoints() => path;
    }
}
