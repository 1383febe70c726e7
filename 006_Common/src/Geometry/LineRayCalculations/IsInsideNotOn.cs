/*
 * Same even-odd test as IsInside, but with the boundary excluded: a start point on any part yields
 * false, and so does running out of rotation attempts.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class IsInsideNotOn : ICalculate<bool>
    {
        private readonly LineRay2D lineRay2D;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        public IsInsideNotOn(LineRay2D lineRay2D, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.lineRay2D = lineRay2D;
            this.intersectionCount = intersectionCount;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder() =>
            new ToleranceBuilder<bool>(this);

        public bool Calculate(double tolerance)
        {
            if (intersectionCount.Any(lineRayIntersectionCount => lineRayIntersectionCount
                .IsOn(
                    lineRay2D.Point).Tolerance(tolerance)))
            {
                return false;
            }

            var vertices = intersectionCount.SelectMany(x => x.GetEndPoints()).ToList();

            // Up to 7201 rotations by a much smaller step than IsInside uses, so the ray direction
            // is searched more finely before giving up.
            int maxIterations = 7201;
            int counter = 0;
            while (vertices.Any(x => lineRay2D.IsOn(x).ToleranceDefault()))
            {
                if (counter++ >= maxIterations)
                {
                    return false;
                }

                lineRay2D.Direction.Rotate(0.0008726646259971648);
            }

            // Example: three unique crossings give 3 % 2 = 1, inside; two crossings give 0,
            // outside.
            return intersectionCount.CommonGeometry2D().UniqueIntersectionCount(lineRay2D).Tolerance(tolerance) % 2 != 0;
        }
    }
}
