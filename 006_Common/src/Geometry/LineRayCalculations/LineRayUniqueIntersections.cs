/*
 * Returns the distinct intersections of a ray with all contour parts, merging points that the
 * tolerance comparer treats as equal.
 */
using System.Collections.Generic;
using Common.ExtensionMethods;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class LineRayUniqueIntersections : ICalculate<IEnumerable<Point2D>>
    {
        private readonly LineRay2D lineRay2D;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        public LineRayUniqueIntersections(LineRay2D lineRay2D, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.lineRay2D = lineRay2D;
            this.intersectionCount = intersectionCount;
        }

        public IToleranceBuilder<IEnumerable<Point2D>> InitializeToleranceBuilder() =>
            new ToleranceBuilder<IEnumerable<Point2D>>(this);

        public IEnumerable<Point2D> Calculate(double tolerance)
        {
            // HashSet.Add ignores a point equal to one already stored, so in each group of
            // near-equal points the first one met is kept.
            var hashset = new HashSet<Point2D>(new Point2DComparer(tolerance));

            var intersections = intersectionCount
                .CommonGeometry2D()
                .GetIntersections(lineRay2D).Tolerance(tolerance);
            foreach (var intersection in intersections)
            {
                hashset.Add(intersection);
            }

            // The set itself is returned, so callers should not rely on the enumeration order of
            // the points.
            return hashset;
        }
    }
}
