/*
 * Tells whether a ray meets any contour part anywhere other than its own start point.
 * Intersections from all parts are gathered into a set that merges points within the tolerance,
 * and the result is true when at least one remains.
 */
using System.Collections.Generic;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class IsIntersectingNotIncludingStartPoint : ICalculate<bool>
    {
        private readonly LineRay2D lineRay2D;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        public IsIntersectingNotIncludingStartPoint(LineRay2D lineRay2D, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.lineRay2D = lineRay2D;
            this.intersectionCount = intersectionCount;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder() => new ToleranceBuilder<bool>(this);

        public bool Calculate(double tolerance)
        {
            var hashset = new HashSet<Point2D>(new Point2DComparer(tolerance));

            foreach (var lineRayIntersectionCount in intersectionCount)
            {
                foreach (var point2D in lineRayIntersectionCount.GetIntersections(lineRay2D).Tolerance(tolerance))
                {
                    // This uses Point2D's own Equals, not the tolerance comparer, so how close an
                    // intersection must be to the start to be skipped depends on that method.
                    if (lineRay2D.Point.Equals(point2D))
                    {
                        continue;
                    }
                    
                    hashset.Add(point2D);
                }
            }

            return 0 < hashset.Count;
        }
    }
}
