/*
 * Counts ray intersections over all contour parts by summing each part's own count at the same
 * tolerance. Hits shared by adjoining parts are not merged, and an empty list gives 0.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class LineRayIntersectionCounter : ICalculate<int>
    {
        private readonly LineRay2D lineRay2D;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        public LineRayIntersectionCounter(LineRay2D lineRay2D, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.lineRay2D = lineRay2D;
            this.intersectionCount = intersectionCount;
        }

        public IToleranceBuilder<int> InitializeToleranceBuilder() => new ToleranceBuilder<int>(this);

        public int Calculate(double tolerance)
        {
            return intersectionCount.Sum(lineRayIntersectionCount => lineRayIntersectionCount
                .IntersectionCount(
                    lineRay2D).Tolerance(tolerance));
        }
    }
}
