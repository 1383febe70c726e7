/*
 * Lists every intersection of a ray with the contour parts, in part order, with each part's points
 * in the order that part returns them.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class LineRayIntersections : ICalculate<IEnumerable<Point2D>>
    {
        private readonly LineRay2D lineRay2D;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        public LineRayIntersections(LineRay2D lineRay2D, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.lineRay2D = lineRay2D;
            this.intersectionCount = intersectionCount;
        }

        public IToleranceBuilder<IEnumerable<Point2D>> InitializeToleranceBuilder() =>
            new ToleranceBuilder<IEnumerable<Point2D>>(this);

        public IEnumerable<Point2D> Calculate(double tolerance)
        {
            var list = new List<Point2D>();

            foreach (var lineRayIntersectionCount in intersectionCount)
            {
                var intersection =
                    lineRayIntersectionCount
                    .GetIntersections(lineRay2D).Tolerance(tolerance);
                // No merging happens here, so a point shared by two parts appears once per part;
                // the unique variant collapses them.
                list.AddRange(intersection);
            }

            return list;
        }
    }
}
