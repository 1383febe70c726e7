/*
 * Counts distinct ray intersections by rebuilding a geometry from the parts and counting the
 * points from its unique-intersection query, which merges points the tolerance treats as equal.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class LineRayUniqueIntersectionCounter : ICalculate<int>
    {
        private readonly LineRay2D lineRay2D;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        public LineRayUniqueIntersectionCounter(LineRay2D lineRay2D, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.lineRay2D = lineRay2D;
            this.intersectionCount = intersectionCount;
        }

        public IToleranceBuilder<int> InitializeToleranceBuilder() => new ToleranceBuilder<int>(this);

        public int Calculate(double tolerance)
        {
            // Count enumerates the returned collection once; an empty part list gives 0.
            return intersectionCount.CommonGeometry2D().GetUniqueIntersections(lineRay2D).Tolerance(tolerance).Count();
        }
    }
}
